// Types of the converter's core files that work through the service and the government-site
// session (FenrorixServices, EreConnection, EreConnector).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Fenrorix;
using Fenrorix.SocialSecurity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace App
{
    /// <summary>
    /// Reports built and failed documents to the web service.
    /// </summary>
    internal class ClientService
    {
        public static readonly ClientService Instance = new ClientService();

        /// <summary>
        /// SendErrorReport puts both into its JSON body as they are, so both are JSON text.
        /// </summary>
        public void Send(DownloadRequest request)
        {
            JObject attributes = new JObject
            {
                { "ssn", request.Ssn.ToString() }, { "person", request.PersonNumber.ToString() }, { "name", request.Name ?? request.DocumentName },
                { "pages", request.PageCount }, { "documents", request.DocumentCount }, { "tier", request.Tier.ToString() },
                { "version", Convert.ToString(request.ClientVersion) }, { "client", request.ClientInfo }
            };
            string message = (request.Succeeded ? "built " : "failed ") + (request.OutputFile ?? request.SourceFile).FullName;
            Program.Services.SendErrorReport(attributes.ToString(Newtonsoft.Json.Formatting.None), JsonConvert.ToString(message));
        }

        public void Submit(DownloadRequest request)
        {
            Send(request);
        }
    }

    /// <summary>
    /// The download requests of the government-site session: submits numbers, keeps the resulting
    /// jobs and opens their files.
    /// </summary>
    internal class DownloadService
    {
        private readonly List<ToastMessage> messages = new List<ToastMessage>();
        private ItemEventHandler selectionHandler;
        private ItemEventHandler errorHandler;

        public EreConnection Connection { get; set; }

        public event EventHandler RefreshRequested;

        public bool IsActive
        {
            get { return Connection != null; }
        }

        public bool InUse
        {
            get
            {
                lock (messages)
                    return messages.Exists(m => m.IsActive);
            }
        }

        public void SetItemHandlers(ItemEventHandler selectionChanged, ItemEventHandler error)
        {
            selectionHandler = selectionChanged;
            errorHandler = error;
        }

        public List<ToastMessage> GetMessages()
        {
            lock (messages)
                return new List<ToastMessage>(messages);
        }

        /// <summary>
        /// Asks the site to prepare the documents of one number; one job per prepared download.
        /// </summary>
        public List<ToastMessage> Submit(Ssn ssn, int batchSize, bool exhibited, bool unexhibited, bool unexhibitedIfNoExhibited, bool multimedia, bool autoRetry)
        {
            List<ToastMessage> requests = new List<ToastMessage>();
            foreach (var submission in Connection.InitiateDownload(ssn, batchSize, exhibited, unexhibited, unexhibitedIfNoExhibited, multimedia))
                requests.Add(new ToastMessage { Sender = ssn, IsActive = true });
            return requests;
        }

        public void Process(List<ToastMessage> requests)
        {
            lock (messages)
                messages.AddRange(requests);
            UpdateItems();
        }

        public void UpdateItems()
        {
            EventHandler handler = RefreshRequested;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public void Launch(ToastMessage message)
        {
            if (message.FilePath != null && message.FilePath.Exists)
                System.Diagnostics.Process.Start(message.FilePath.FullName);
        }

        public void OpenHelp()
        {
            System.Diagnostics.Process.Start(new Fenrorix.IO.File(FenrorixCommonSettings.RunDirectory, "Help.pdf").FullName);
        }
    }

    /// <summary>
    /// Waits while a saved sign-in runs; closes with OK when the connector connects and with
    /// Cancel when it is cancelled, fails or the user cancels.
    /// </summary>
    internal class LoginWaitForm : MessageDialog
    {
        private readonly EreConnector connector;

        public LoginWaitForm(EreConnector connector)
            : base("Signing in", "Signing in...")
        {
            this.connector = connector;
            AddButton("Cancel", DialogResult.None).Click += delegate { this.connector.Cancel(); };
            connector.StatusChanged += delegate { BeginClose(null, connector.Status); };
            connector.Connected += delegate { BeginClose(DialogResult.OK, null); };
            connector.Cancelled += delegate { BeginClose(DialogResult.Cancel, null); };
            connector.ErrorOccurred += delegate { BeginClose(DialogResult.Cancel, null); };
        }

        private void BeginClose(DialogResult? result, string status)
        {
            if (!IsHandleCreated)
                return;
            BeginInvoke(new MethodInvoker(delegate
            {
                if (status != null)
                    messageLabel.Text = status;
                if (result.HasValue)
                    DialogResult = result.Value;
            }));
        }
    }
}

namespace App
{
    /// <summary>
    /// The program's current government-site connection.
    /// </summary>
    internal class Globals
    {
        public static readonly Globals Current = new Globals();

        public EreConnection EreConnection { get; set; }
    }

    /// <summary>
    /// Announces the connection that is now active (or null when none).
    /// </summary>
    internal static class ConnectionStatus
    {
        public static event EventHandler Changed;

        public static EreConnection Connection { get; private set; }

        public static void Update(EreConnection connection)
        {
            Connection = connection;
            EventHandler handler = Changed;
            if (handler != null)
                handler(typeof(ConnectionStatus), EventArgs.Empty);
        }
    }
}
