/*
 * Turns an HTML file into readable plain text and shows it, wrapped, in the read-only box
 * inherited from TextViewerForm, in a modeless window.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SimUtil.Viewers
{
    /// <summary>
    /// Shows an HTML page as plain text (WebBrowser draws nothing under Mono)
    /// </summary>
    public class HtmlViewerForm : TextViewerForm
    {
        public HtmlViewerForm(string title, string text)
            : base(title, text)
        {
            textBox.WordWrap = true;
            textBox.ScrollBars = ScrollBars.Vertical;
            textBox.Font = new Font(FontFamily.GenericSansSerif, 10);
        }

        /// <summary>
        /// Hides the base ShowFile: the path is resolved against the program folder, and a missing
        /// file gives an error box rather than an exception.
        /// </summary>
        public static new void ShowFile(string title, string path)
        {
            string fullPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
            if (!File.Exists(fullPath))
            {
                MessageBox.Show("File not found: " + fullPath, "File Open Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            new HtmlViewerForm(title, toText(File.ReadAllText(fullPath))).Show();
        }

        private static string toText(string html)
        {
            RegexOptions opt = RegexOptions.IgnoreCase | RegexOptions.Singleline;
            string s = Regex.Replace(html, @"<(head|script|style)\b.*?</\1\s*>", "", opt);
            // All whitespace, newlines included, becomes one space, so later line breaks come only
            // from tags: <p>a</p>\n<p>b</p> ends as a, a line break, b.
            s = Regex.Replace(s, @"\s+", " ");
            s = Regex.Replace(s, @"<br\s*/?>|</(p|div|h[1-6]|li|tr|table|ul|ol|pre)\s*>", "\r\n", opt);
            s = Regex.Replace(s, @"<[^>]*>", "");
            // Entities are decoded after tags are stripped, so a decoded &lt; stays as text.
            s = WebUtility.HtmlDecode(s);
            s = Regex.Replace(s, @"[ \t]*\r\n[ \t]*", "\r\n");
            s = Regex.Replace(s, @"(\r\n){3,}", "\r\n\r\n");
            return s.Trim();
        }
    }
}
