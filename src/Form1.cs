/*
 * A window wraps the selected lines of its text box in a frame of comment characters, or removes
 * such a frame again. The constructor loads the file given as the first argument and picks the
 * comment mark from its extension. Both buttons call Change, which widens the selection to whole
 * lines and uses Box to build a frame or to check one. When a file was loaded, Change then writes
 * the result back to it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BoxAddsDeletes
{
    class Form1 : Form
    {
        string file;
        /// <summary>
        /// Comment mark placed on both sides of each boxed line; its first character also fills the
        /// top and bottom borders.
        /// </summary>
        string mark = "#";
        TextBox text = new TextBox { Multiline = true, WordWrap = false, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };

        /// <summary>
        /// Shows the file named by the one argument, if any
        /// </summary>
        public Form1(string[] args)
        {
            Text = "Box Adds/Deletes";
            if (args.Length > 0)
            {
                file = args[0];
                if (file.ToLower().EndsWith(".js"))
                {
                    mark = "//";
                }
                text.Lines = File.ReadAllLines(file);
            }
            var add = new Button { Text = "Add Box", Dock = DockStyle.Bottom };
            var delete = new Button { Text = "Delete Box", Dock = DockStyle.Bottom };
            add.Click += (s, e) => Change(true);
            delete.Click += (s, e) => Change(false);
            Controls.AddRange(new Control[] { text, add, delete });
        }

        /// <summary>
        /// Draws a box around the lines
        /// </summary>
        string[] Box(string[] lines)
        {
            int width = lines.Max(l => l.Length);
            // Each border is as long as a boxed line: with mark "//" and width 6, the length is 6
            // + 4 + 2 = 12.
            string border = new string(mark[0], width + 2 * mark.Length + 2);
            return lines.Select(l => mark + " " + l.PadRight(width) + " " + mark).Prepend(border).Append(border).ToArray();
        }

        /// <summary>
        /// Adds or deletes a box around the lines that the selection touches
        /// </summary>
        void Change(bool add)
        {
            int start = text.SelectionStart;
            // End is the index of the last selected character, so a selection that ends just after
            // a line break does not pull in the next line.
            int end = start + Math.Max(text.SelectedText.Length - 1, 0);
            int first = text.Text.Take(start).Count(c => c == '\n');
            int count = text.Text.Take(end).Count(c => c == '\n') - first + 1;
            var lines = text.Lines.ToList();
            var picked = lines.GetRange(first, count).Select(l => l.TrimEnd()).ToArray();
            var inner = picked.Skip(1).Take(count - 2)
                .Select(l => l.Substring(Math.Min(l.Length, mark.Length + 1)).TrimEnd(mark[0]).TrimEnd()).ToArray();
            // A box is removed only if boxing the stripped inner lines again reproduces the
            // selected lines exactly.
            if (!add && (count < 3 || !Box(inner).SequenceEqual(picked)))
            {
                MessageBox.Show("  The selected lines are not a box.\n\n  Nothing was changed.", "Box Adds/Deletes: Selection Error",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            lines.RemoveRange(first, count);
            lines.InsertRange(first, add ? Box(picked) : inner);
            text.Lines = lines.ToArray();
            if (file != null)
            {
                File.WriteAllLines(file, text.Lines);
            }
        }
    }
}
