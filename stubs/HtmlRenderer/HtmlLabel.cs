// Stand-in for the outside library "HtmlRenderer" (1.x, namespace HtmlRenderer), which no registry
// serves. Written from the project's callers: HtmlLabel / HtmlPanel with Text (HTML), BaseStylesheet
// and LinkClicked. The HTML is shown as plain text; each <a href> becomes a clickable link.
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace HtmlRenderer.Entities
{
    /// <summary>Arguments of LinkClicked: the href of the clicked link.</summary>
    public class HtmlLinkClickedEventArgs : EventArgs
    {
        public HtmlLinkClickedEventArgs(string link)
        {
            Link = link;
        }

        public string Link { get; private set; }

        public bool Handled { get; set; }
    }
}

namespace HtmlRenderer
{
    using HtmlRenderer.Entities;

    /// <summary>A label that shows HTML as text with its links.</summary>
    public class HtmlLabel : LinkLabel
    {
        private static readonly Regex Token = new Regex(
            @"<a\s[^>]*?href\s*=\s*['""]([^'""]*)['""][^>]*>(.*?)</a\s*>|<(br|/p|/div|/li)\b[^>]*>|<style[^>]*>.*?</style\s*>|<[^>]*>",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private string html = "";

        public HtmlLabel()
        {
            LinkArea = new LinkArea(0, 0);
            base.LinkClicked += (sender, e) =>
                LinkClicked?.Invoke(this, new HtmlLinkClickedEventArgs((string)e.Link.LinkData));
        }

        public string BaseStylesheet { get; set; }

        public new event EventHandler<HtmlLinkClickedEventArgs> LinkClicked;

        public override string Text
        {
            get { return html; }
            set
            {
                html = value ?? "";
                var text = new StringBuilder();
                var links = new System.Collections.Generic.List<Tuple<int, int, string>>();
                int at = 0;
                foreach (Match m in Token.Matches(html))
                {
                    text.Append(Decode(html.Substring(at, m.Index - at)));
                    at = m.Index + m.Length;
                    if (m.Groups[1].Success)
                    {
                        string label = Decode(Regex.Replace(m.Groups[2].Value, "<[^>]*>", ""));
                        links.Add(Tuple.Create(text.Length, label.Length, m.Groups[1].Value));
                        text.Append(label);
                    }
                    else if (m.Groups[3].Success)
                        text.Append('\n');
                }
                text.Append(Decode(html.Substring(at)));
                base.Text = text.ToString().TrimEnd('\n');
                Links.Clear();
                foreach (var link in links)
                    if (link.Item1 + link.Item2 <= base.Text.Length)
                        Links.Add(link.Item1, link.Item2, link.Item3);
            }
        }

        private static string Decode(string s)
        {
            return WebUtility.HtmlDecode(Regex.Replace(s, @"\s+", " "));
        }
    }

    /// <summary>A scrolling panel that shows HTML as text with its links.</summary>
    public class HtmlPanel : Panel
    {
        private readonly HtmlLabel label = new HtmlLabel();

        public HtmlPanel()
        {
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(0, 0);
            label.LinkClicked += (sender, e) => LinkClicked?.Invoke(this, e);
            Controls.Add(label);
            Resize += (sender, e) => label.MaximumSize = new System.Drawing.Size(ClientSize.Width, 0);
        }

        public string BaseStylesheet { get; set; }

        public bool AvoidGeometryAntialias { get; set; }

        public bool AvoidImagesLateLoading { get; set; }

        public event EventHandler<HtmlLinkClickedEventArgs> LinkClicked;

        public override string Text
        {
            get { return label.Text; }
            set { label.Text = value; }
        }
    }
}
