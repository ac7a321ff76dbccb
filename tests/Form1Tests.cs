/*
 * Drives the form through its buttons on a temporary .js file and checks the file contents after
 * each click.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BoxAddsDeletes;
using Xunit;

public class Form1Tests
{
    /// <summary>
    /// Boxes two lines of a .js file, then unboxes them
    /// </summary>
    [Fact]
    public void AddBoxThenDeleteBox()
    {
        string file = Path.Combine(Path.GetTempPath(), "boxtest.js");
        var lines = new[] { "x();", "a = 1;", "f(a);" };
        File.WriteAllLines(file, lines);
        Assert.True(Program.ProcessArgs(new[] { file }));
        var form = new Form1(new[] { file });
        form.Show();
        var text = form.Controls.OfType<TextBox>().Single();
        Action<string> click = name => form.Controls.OfType<Button>().Single(b => b.Text == name).PerformClick();
        // The selection runs from "1;" across the line break into "f(a);", so the lines "a = 1;"
        // and "f(a);" are boxed, with width 6.
        text.Select(text.Text.IndexOf("1;"), 5);
        click("Add Box");
        Assert.Equal(new[] { "x();", "////////////", "// a = 1; //", "// f(a);  //", "////////////" }, File.ReadAllLines(file));
        // The selection runs from the top border past the end of the text, covering all four box
        // lines.
        text.Select(text.Text.IndexOf('/'), text.TextLength);
        click("Delete Box");
        Assert.Equal(lines, File.ReadAllLines(file));
    }
}
