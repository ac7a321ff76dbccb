/*
 * Starts a Windows Forms program that opens Form1 with the command-line arguments. With no
 * arguments the form opens at once; with any arguments, ProcessArgs must first accept them. It
 * accepts only a single existing file whose name is word characters followed by a .rb, .rbw or .js
 * extension. Any rejection shows an error box, and the program ends without a form.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BoxAddsDeletes
{
    static class Program
    {
        /// <summary>
        /// Processes the command-line arguments
        /// </summary>
        public static bool ProcessArgs(string[] args)
        {
            // Starts false so every rejecting branch, including the exception path, returns false.
            bool OK_to_Proceed = false;
            if (args.Length == 1)
            {
                try
                {
                    if (File.Exists(args[0]))
                    {
                        // Lowercasing lets "Main.RB" match, while \w+ rejects names with spaces,
                        // hyphens or extra dots, so "my-app.rb" fails.
                        if (Regex.Match(Path.GetFileName(args[0].ToLower()), @"^\w+\.(rb|rbw|js)$").Success)
                        {
                            OK_to_Proceed = true;
                        }
                        else
                        {
                            MessageBox.Show("  Application launched from an editor file not belonging to a\n  document.\n\n  Aborting Launch.", "Box Adds/Deletes: Argument Error", 
                                             MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show("  Application launched with an argument that is not an existing file.\n\n  Aborting Launch.", "Box Adds/Deletes: Argument Error",
                                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception e)
                {
                    // Exceptions from the file checks are shown in full, and the result stays
                    // false.
                    MessageBox.Show(e.ToString());
                }
            }
            else
            {
                MessageBox.Show("  Application launched with incorrect number of arguments.\n\n  Expecting 1 but received " 
                                + args.Length + ".\n\n  Aborting Launch.", "Box Adds/Deletes: Argument Error",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return OK_to_Proceed;
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Starts true so a launch without arguments skips validation and opens the form.
            bool OK_to_Proceed = true;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (args.Length > 0)
            {
                OK_to_Proceed = ProcessArgs(args);
            }

            try
            {
                if (OK_to_Proceed) 
                {
                    // Run blocks until the form closes; args are passed on unchanged and may be
                    // empty.
                    Application.Run(new Form1(args)); 
                }
            }
            catch (Exception e)
            {
                // Exceptions escaping the form show only their message.
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
