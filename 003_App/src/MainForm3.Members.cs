using System;
using System.Xml;

namespace App
{
    public partial class MainForm3
    {
        /// <summary>
        /// The other half of LoadState: the server's reply to the version check. The reply's text
        /// is the message shown in the window, and the buttons are enabled again; a failed check
        /// shows the error instead.
        /// </summary>
        private sealed partial class LoadState
        {
            public void OnPageLoaded(XmlDocument page)
            {
                if (pageTask.Exception != null)
                {
                    Fenrorix.Common.Logger.LogException(pageTask.Exception, false);
                    owner.htmlLabelMessage.Text = pageTask.Exception is Fenrorix.FenrorixWebException
                        ? describeWebException((Fenrorix.FenrorixWebException)pageTask.Exception)
                        : pageTask.Exception.Message;
                }
                else if (page != null && page.DocumentElement != null)
                {
                    owner.htmlLabelMessage.Text = page.DocumentElement.InnerText;
                }
                owner.setEnabled(true);
            }
        }
    }
}
