// Stand-in for the outside library "HtmlRenderer" (the 1.x HtmlLabel / HtmlPanel controls), which
// no registry serves. Written from the project's callers (003 ConnectionForm, MainForm3, PasscodeForm,
// GoogleAuthPage, SidebarWizardPage, CredentialsDialog): only the members they use. It does not lay
// out HTML: it shows the text (tags dropped, <br>/<p>/<div> as line breaks, entities decoded) and
// makes each <a href> a clickable link.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using HtmlRenderer.Entities;

namespace HtmlRenderer.Entities
{
    public class HtmlLinkClickedEventArgs : EventArgs
    {
        public HtmlLinkClickedEventArgs(string link)
        {
            Link = link;
        }

        /// <summary>The href of the clicked link.</summary>
        public string Link { get; }
    }
}

namespace HtmlRenderer
{
    /// <summary>A label whose Text is HTML.</summary>
    public class HtmlLabel : LinkLabel
    {
        private static readonly Regex Token = new Regex(@"<(/?)(\w*)([^>]*)>|[^<]+");
        private static readonly Regex Href = new Regex(@"href\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))", RegexOptions.IgnoreCase);

        public HtmlLabel()
        {
            UseMnemonic = false; // a decoded "&" is text, not an access key
            base.LinkClicked += (sender, e) => LinkClicked?.Invoke(this, new HtmlLinkClickedEventArgs((string)e.Link.LinkData));
        }

        /// <summary>Raised when an &lt;a href&gt; link is clicked.</summary>
        public new event EventHandler<HtmlLinkClickedEventArgs> LinkClicked;

        /// <summary>Kept for the callers; this stand-in applies no style sheet.</summary>
        public string BaseStylesheet { get; set; }

        /// <summary>Set as HTML; reads back as the text shown.</summary>
        public override string Text
        {
            set
            {
                var text = new StringBuilder();
                var links = new List<Link>();
                string href = null;
                int linkStart = 0;
                foreach (Match m in Token.Matches(value ?? ""))
                {
                    string name = m.Groups[2].Value.ToLowerInvariant();
                    bool atLineStart = text.Length == 0 || text[text.Length - 1] == '\n';
                    if (!m.Value.StartsWith("<"))
                    {
                        string chunk = WebUtility.HtmlDecode(Regex.Replace(m.Value, @"\s+", " "));
                        text.Append(atLineStart ? chunk.TrimStart() : chunk);
                    }
                    else if (name == "br")
                        text.Append('\n');
                    else if ((name == "p" || name == "div") && !atLineStart)
                        text.Append('\n');
                    else if (name == "a" && m.Groups[1].Value == "")
                    {
                        Match h = Href.Match(m.Groups[3].Value);
                        href = h.Success ? WebUtility.HtmlDecode(h.Groups[1].Value + h.Groups[2].Value + h.Groups[3].Value) : null;
                        linkStart = text.Length;
                    }
                    else if (name == "a" && href != null)
                    {
                        links.Add(new Link(linkStart, text.Length - linkStart, href));
                        href = null;
                    }
                }
                base.Text = text.ToString().TrimEnd();
                Links.Clear();
                foreach (Link link in links)
                    Links.Add(link);
            }
        }
    }

    /// <summary>A panel showing HTML, through an HtmlLabel that fills it.</summary>
    public class HtmlPanel : Panel
    {
        private readonly HtmlLabel label = new HtmlLabel();

        public HtmlPanel()
        {
            label.Dock = DockStyle.Fill;
            label.LinkClicked += (sender, e) => LinkClicked?.Invoke(this, e);
            Controls.Add(label);
        }

        /// <summary>Raised when an &lt;a href&gt; link is clicked.</summary>
        public event EventHandler<HtmlLinkClickedEventArgs> LinkClicked;

        /// <summary>Kept for the callers; this stand-in applies no style sheet.</summary>
        public string BaseStylesheet
        {
            get { return label.BaseStylesheet; }
            set { label.BaseStylesheet = value; }
        }

        public override string Text
        {
            get { return label.Text; }
            set { label.Text = value; }
        }
    }
}
