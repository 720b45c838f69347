/*
 * Shows text in a docked, read-only, multiline, unwrapped monospaced box; the box is protected so
 * subclasses can restyle it.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SimUtil.Viewers
{
    /// <summary>
    /// Shows a text file read-only
    /// </summary>
    public class TextViewerForm : Form
    {
        protected TextBox textBox = new TextBox();

        public TextViewerForm(string title, string text)
        {
            Text = title;
            Size = new Size(800, 600);
            StartPosition = FormStartPosition.CenterParent;
            textBox.Multiline = true;
            textBox.ReadOnly = true;
            // A read-only TextBox would otherwise take the grey control colour.
            textBox.BackColor = SystemColors.Window;
            textBox.WordWrap = false;
            textBox.ScrollBars = ScrollBars.Both;
            textBox.Font = new Font(FontFamily.GenericMonospace, 9);
            textBox.Dock = DockStyle.Fill;
            textBox.Text = text;
            Controls.Add(textBox);
            // Clears the selection once shown, so the text does not appear fully selected.
            Shown += (s, e) => textBox.Select(0, 0);
        }

        public static void ShowFile(string title, string path)
        {
            // Modal and disposed on close; a missing path throws from File.ReadAllText.
            using (TextViewerForm form = new TextViewerForm(title, File.ReadAllText(path)))
                form.ShowDialog();
        }
    }
}
