// Stand-in for the browser control that Windows supplies, compiled into margui.exe as
// System.Windows.Forms.WebBrowser when not building on Windows (Mono's has no engine here).
// It is a plain renderer: it loads local files, shows a page's text without markup, scripts and
// styles, shows an XML document that names a stylesheet transformed, and shows a framed
// document in place of its frame. Addresses it cannot load, such as any on the network, show a
// short "cannot be shown" text. It has only the members that mainForm uses.
namespace System.Windows.Forms
{
    using System.IO;
    using System.Net;
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.Xml.Xsl;

    internal class WebBrowser : TextBox
    {
        private readonly Timer m_completion = new Timer();
        private Uri m_pendingUrl;
        private string m_pendingTitle;
        private string m_pendingText;

        public WebBrowser()
        {
            this.ReadOnly = true;
            this.Multiline = true;
            this.ScrollBars = ScrollBars.Both;
            this.Document = new PageDocument(this);

            // The page is shown, and DocumentCompleted raised, from the message loop, as a
            // browser does once the page has loaded.
            m_completion.Interval = 1;
            m_completion.Tick += new EventHandler(Completion_Tick);
        }

        public event WebBrowserDocumentCompletedEventHandler DocumentCompleted;

        public bool IsWebBrowserContextMenuEnabled { get; set; }

        public bool WebBrowserShortcutsEnabled { get; set; }

        public Uri Url { get; private set; }

        public string DocumentTitle { get; private set; } = "";

        public PageDocument Document { get; private set; }

        public void Navigate(string urlString)
        {
            string address = urlString.Trim();
            if (address.StartsWith("file:", StringComparison.OrdinalIgnoreCase) || !address.Contains("://"))
            {
                address = address.Replace('\\', '/');
            }

            m_pendingUrl = address.Contains("://") ? new Uri(address) : new Uri(Path.GetFullPath(address));
            m_pendingTitle = "";
            m_pendingText = Load(m_pendingUrl, ref m_pendingTitle);

            m_completion.Stop();
            m_completion.Start();
        }

        public void Stop()
        {
            m_completion.Stop();
        }

        private void Completion_Tick(object sender, EventArgs e)
        {
            m_completion.Stop();

            this.Url = m_pendingUrl;
            this.DocumentTitle = m_pendingTitle;
            this.Text = m_pendingText;

            if (DocumentCompleted != null)
            {
                DocumentCompleted(this, new WebBrowserDocumentCompletedEventArgs(this.Url));
            }
        }

        /// <summary>
        /// Returns the text to show for a page and sets its title.
        /// </summary>
        private static string Load(Uri url, ref string title)
        {
            if (!url.IsFile || !File.Exists(url.LocalPath))
            {
                return "The page " + url + " cannot be shown: it cannot be reached from here.";
            }

            string path = url.LocalPath;
            string content = File.ReadAllText(path);

            if (content.TrimStart().StartsWith("<?xml"))
            {
                XmlDocument xml = new XmlDocument();
                xml.LoadXml(content);

                XmlProcessingInstruction stylesheet = xml.SelectSingleNode("/processing-instruction('xml-stylesheet')") as XmlProcessingInstruction;
                Match href = stylesheet == null ? Match.Empty : Regex.Match(stylesheet.Value, "href\\s*=\\s*[\"']([^\"']*)[\"']");

                if (!href.Success)
                {
                    return content.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
                }

                XslCompiledTransform transform = new XslCompiledTransform();
                transform.Load(Path.Combine(Path.GetDirectoryName(path), href.Groups[1].Value));

                StringWriter output = new StringWriter();
                transform.Transform(xml, null, output);
                content = output.ToString();
            }

            return Render(content, Path.GetDirectoryName(path), ref title);
        }

        /// <summary>
        /// Turns HTML into its text: one line per block, table cells separated by tabs.
        /// </summary>
        private static string Render(string html, string folder, ref string title)
        {
            Match titleMatch = Regex.Match(html, "<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (titleMatch.Success)
            {
                title = WebUtility.HtmlDecode(titleMatch.Groups[1].Value).Trim();
            }

            // Frames are replaced by a marker here and by their document's text at the end.
            var frames = new System.Collections.Generic.List<string>();
            html = Regex.Replace(html, "<i?frame\\b[^>]*\\bsrc\\s*=\\s*[\"']([^\"']*)[\"'][^>]*>", delegate (Match frame)
            {
                string frameTitle = "";
                frames.Add(Load(new Uri(Path.GetFullPath(Path.Combine(folder, WebUtility.HtmlDecode(frame.Groups[1].Value)))), ref frameTitle));
                return "\u0001" + (frames.Count - 1) + "\u0001";
            }, RegexOptions.IgnoreCase);

            html = Regex.Replace(html, "<!--.*?-->|<(head|title|script|style)\\b.*?</\\1\\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            html = Regex.Replace(html, "\\s+", " ");
            html = Regex.Replace(html, "<br\\s*/?>|</?(p|div|h[1-6]|tr|table|ul|ol|li|pre)\\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            html = Regex.Replace(html, "</t[dh]\\s*>|<t[dh]\\b[^>]*/>", "\t", RegexOptions.IgnoreCase);
            html = WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", ""));
            html = Regex.Replace(Regex.Replace(html, " *\t *", "\t"), "[ \t]*\n[ \t\n]*", "\n").Trim();
            html = Regex.Replace(html, "\u0001(\\d+)\u0001", frame => frames[int.Parse(frame.Groups[1].Value)]);

            return html.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
        }

        /// <summary>
        /// The parts of the page's document that mainForm uses.
        /// </summary>
        public class PageDocument
        {
            public PageDocument(WebBrowser browser)
            {
                this.Window = new PageWindow();
                this.Body = new PageBody(browser);
            }

            public PageWindow Window { get; private set; }

            public PageBody Body { get; private set; }
        }

        public class PageWindow
        {
            // Script errors: this renderer runs no scripts, so it never raises the event.
            public event HtmlElementErrorEventHandler Error { add { } remove { } }
        }

        public class PageBody
        {
            private readonly WebBrowser m_browser;
            private int m_scrollTop;

            public PageBody(WebBrowser browser)
            {
                m_browser = browser;
            }

            /// <summary>
            /// The offset in pixels from the top; an offset past the end shows the last line.
            /// </summary>
            public int ScrollTop
            {
                get { return m_scrollTop; }
                set
                {
                    m_scrollTop = value;
                    int lines = m_browser.Lines.Length;
                    int line = Math.Min(value / Math.Max(1, m_browser.Font.Height), Math.Max(0, lines - 1));
                    m_browser.SelectionStart = lines == 0 ? 0 : m_browser.GetFirstCharIndexFromLine(line);
                    m_browser.ScrollToCaret();
                }
            }
        }
    }
}
