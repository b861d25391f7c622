/*
 * Lets the user build a list of input files, log in if needed, and hand the files plus the active
 * connection to a SubmissionForm. On load the form syncs with LoginSession by subscribing to its
 * connection and login-state events and then calling the connection handler once by hand. The
 * connection field and the isConnected and isConnecting flags are shared between the event
 * handlers. Every handler that changes them ends by calling RefreshControls, which runs
 * UpdateControls on the form's thread. Each list row carries a FileItem in its Tag, which the send
 * handler reads back to collect the documents.
 */
namespace App {
    using System.Collections.Generic;

    /// <summary>
    /// A dialog used to choose the input files for a converter deployment and send them on.
    /// </summary>
    public partial class MainForm2 : System.Windows.Forms.Form {
        /// <summary>
        /// The current connection
        /// </summary>
        private Fenrorix.EreConnection connection;
        /// <summary>
        /// True if connection is complete
        /// </summary>
        private bool isConnected;
        /// <summary>
        /// True if trying to connect
        /// </summary>
        private bool isConnecting;
        /// <summary>
        /// True if cancelable
        /// </summary>
        private bool isCancelable;

        /// <summary>
        /// Designer components.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label messageLabel;
        /// <summary>
        /// Each row's text is the document's UserDefinedPath and its Tag is a FileItem.
        /// sendButton_Click casts every Tag back to FileItem, so rows must not be added here
        /// without one.
        /// </summary>
        private System.Windows.Forms.ListView fileListView;
        private System.Windows.Forms.ColumnHeader fileColumnHeader;
        private System.Windows.Forms.ColumnHeader statusColumnHeader;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button clearButton;
        /// <summary>
        /// Its Enabled state is written in several places: the remove, clear and cancel handlers
        /// and each branch of UpdateControls. Whichever of these runs last decides the state.
        /// </summary>
        private System.Windows.Forms.Button sendButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripStatusLabel infoStatusLabel;
        private System.Windows.Forms.LinkLabel helpLinkLabel;
        private System.Windows.Forms.LinkLabel connectLinkLabel;
        private System.Windows.Forms.Label detailLabel;
        private System.Windows.Forms.Label connectionStateLabel;
        private System.Windows.Forms.Label noteLabel;

        /// <summary>
        /// Creates the dialog.
        /// </summary>
        public MainForm2() {
            // The three flags start from values in the constant table and are set before
            // InitializeComponent. They are overwritten later by the load, connection and
            // connect-link handlers.
            isConnected = IntConstants.GetConstant(5024) != 0;
            isConnecting = IntConstants.GetConstant(5028) != 0;
            isCancelable = IntConstants.GetConstant(5032) != 0;
            // Dispose checks this field for null before disposing it.
            components = null;
            InitializeComponent();
        }

        /// <summary>
        /// Sets up the status display and subscribes to session events.
        /// </summary>
        /// <param name="sender">The dialog form.</param>
        /// <param name="e">Ignored.</param>
        private void MainForm2_Load(object sender, System.EventArgs e) {
            // This runs before any status text is set, and child controls without their own font
            // inherit it.
            Font = System.Drawing.SystemFonts.MessageBoxFont;

            // Subscribing first and then invoking the handler directly with the current
            // ActiveConnection keeps the form in step with the session. Without the direct call,
            // the connection field and isConnected would keep their constructor values until the
            // session next raised the event.
            LoginSession.ConnectionChanged += new System.EventHandler<ConnectionEventArgs>(OnConnectionChanged);
            ConnectionEventArgs args = new ConnectionEventArgs();
            args.Connection = LoginSession.ActiveConnection;
            OnConnectionChanged(null, args);

            LoginSession.LoginStateChanged += new System.EventHandler<LoginStateChangedEventArgs>(OnLoginStateChanged);
            Fenrorix.FenrorixState state = Program.Services.State;
            // The status text is the state's ToString followed by a resource suffix. The info
            // label formats ConversionsRemaining into a resource template.
            statusLabel.Text = string.Concat(state.ToString(), StringResources.GetString(5179));
            infoStatusLabel.Text = string.Format(StringResources.GetString(5202), (object)state.ConversionsRemaining);

            // The presenter is given the status strip and no reference to it is kept here.
            new StatusBarPresenter(this.statusStrip);

            // InitializeComponent adds two columns. Removing the status column here leaves only
            // the file column visible.
            fileListView.Columns.Remove(this.statusColumnHeader);
            // This replaces the visibility InitializeComponent gave the note, so it shows only
            // while a debugger is attached.
            noteLabel.Visible = System.Diagnostics.Debugger.IsAttached;
            RefreshControls();
        }

        /// <summary>
        /// Presents the user with an open file dialog. Once they select appropriate
        /// files, they're populated into the list.
        /// </summary>
        /// <param name="sender">The dialog form.</param>
        /// <param name="e">Ignored.</param>
        private void addButton_Click(object sender, System.EventArgs e) {
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = StringResources.GetString(13867);
            // Multiselect and the accepted dialog result both come from the constant table. If
            // ShowDialog returns anything other than that result, nothing is added.
            openFileDialog.Multiselect = IntConstants.GetConstant(4380) != 0;

            List<FileItem> items = new List<FileItem>();
            using (System.Windows.Forms.OpenFileDialog dialog = openFileDialog) {
                if ((int)dialog.ShowDialog() != IntConstants.GetConstant(4384))
                    return;

                foreach (string fileName in dialog.FileNames) {
                    // CreateFileItem returns a nullable item. The first file that yields no value
                    // abandons the whole selection, including items already built, so the list is
                    // left unchanged.
                    FileItem? item = CreateFileItem(fileName);
                    if (!item.HasValue)
                        return;

                    items.Add(item.Value);
                }
            }

            // Rows are added only after the using block has disposed the dialog and every file has
            // produced an item.
            foreach (FileItem item in items) {
                System.Windows.Forms.ListViewItem listItem = new System.Windows.Forms.ListViewItem(item.Document.UserDefinedPath);
                listItem.Tag = item;

                fileListView.Items.Add(listItem);
            }
            RefreshControls();
        }

        /// <summary>
        /// Reads the XMP metadata of a PDF file.
        /// </summary>
        /// <param name="reader">The reader of the PDF file.</param>
        /// <returns>The parsed metadata, or <c>null</c> if the file has none.</returns>
        private iTextSharp.xmp.IXmpMeta GetXmpMetadata(iTextSharp.text.pdf.PdfReader reader) {
            // Metadata holds the raw XMP packet bytes. With no packet the method returns null,
            // otherwise it parses the buffer into an XMP tree.
            byte[] metadata = reader.Metadata;
            if (null == metadata)
                return null;
            return iTextSharp.xmp.XmpMetaFactory.ParseFromBuffer(metadata);
        }

        /// <summary>
        /// Deletes the selected entries from the list of input.
        /// </summary>
        /// <param name="sender">The dialog form.</param>
        /// <param name="e">Ignored.</param>
        private void removeButton_Click(object sender, System.EventArgs e) {
            // The selected rows are copied first because SelectedItems reflects the live list.
            // Removing rows while enumerating it would change the collection being iterated.
            List<System.Windows.Forms.ListViewItem> itemsToRemove = new List<System.Windows.Forms.ListViewItem>();
            foreach (System.Windows.Forms.ListViewItem item in fileListView.SelectedItems)
                itemsToRemove.Add(item);

            foreach (System.Windows.Forms.ListViewItem item in itemsToRemove)
                fileListView.Items.Remove(item);

            // Send stays enabled only while the remaining row count is above the table value.
            sendButton.Enabled = (fileListView.Items.Count > IntConstants.GetConstant(4436));
        }

        /// <summary>
        /// Deletes all entries from the list of input.
        /// </summary>
        /// <param name="sender">The dialog form.</param>
        /// <param name="e">Ignored.</param>
        private void clearButton_Click(object sender, System.EventArgs e) {
            fileListView.Items.Clear();

            // The send state is set from a table value, not from the row count.
            sendButton.Enabled = (IntConstants.GetConstant(4440) != 0);
        }

        /// <summary>
        /// Clears the list of input and hides the dialog.
        /// </summary>
        /// <param name="sender">The dialog form.</param>
        /// <param name="e">Ignored.</param>
        private void cancelButton_Click(object sender, System.EventArgs e) {
            fileListView.Items.Clear();

            sendButton.Enabled = (IntConstants.GetConstant(4444) != 0);
            // The list is emptied before visibility changes, so a reopened dialog starts empty.
            Visible = (IntConstants.GetConstant(4448) != 0);
        }

        /// <summary>
        /// Hides the dialog instead of closing it.
        /// </summary>
        /// <param name="sender">The dialog form.</param>
        /// <param name="e">The closing arguments.</param>
        private void MainForm2_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            // Both the cancel flag and the visibility come from the constant table.
            e.Cancel = (IntConstants.GetConstant(4452) != 0);
            Visible = (IntConstants.GetConstant(4456) != 0);
        }

        /// <summary>
        /// Makes sure there is at least one input file and a connection, then hands
        /// the files to the submission dialog.
        /// </summary>
        /// <param name="sender">The dialog form.</param>
        /// <param name="e">Ignored.</param>
        private void sendButton_Click(object sender, System.EventArgs e) {
            // A row count equal to the table value shows a message box and stops before any login
            // is attempted.
            if (fileListView.Items.Count == IntConstants.GetConstant(4460)) {
                System.Windows.Forms.MessageBox.Show(this, StringResources.GetString(14280), StringResources.GetString(1597));
                return;
            }

            Fenrorix.EreConnection activeConnection = LoginSession.ActiveConnection;
            StepKind step = LoginSession.LoginState;
            // A login state matching the first value triggers a silent login, which also replaces
            // activeConnection. Any other state must match the second value, or the handler
            // returns.
            if ((int)step == IntConstants.GetConstant(4464)) {
                Fenrorix.EreLoginResult loginResult;
                LoginSession.LoginSilently(this, out loginResult, out activeConnection);
                // Both sides are compared as uint, so a negative result such as -1 becomes
                // 4294967295. Against a non-negative bound, negative results return here along
                // with those above the bound.
                if ((uint)loginResult > (uint)IntConstants.GetConstant(4468))
                    return;
            }
            else if ((int)step != IntConstants.GetConstant(4472))
                return;

            // lock needs a non-null object, so this path relies on the steps above producing a
            // connection. The lock is held until the modal SubmissionForm closes.
            lock (activeConnection) {
                List<Fenrorix.IO.File> files = new List<Fenrorix.IO.File>();
                foreach (System.Windows.Forms.ListViewItem listItem in fileListView.Items) {
                    FileItem item = (FileItem)listItem.Tag;
                    files.Add(item.Document);
                }
                // The documents are passed in list order as a fresh array.
                SubmissionForm submissionForm = new SubmissionForm(files.ToArray(), activeConnection);

                // The list is cleared and the confirmation shown only when the submission dialog
                // returns the matching result. Any other result keeps the files for another try.
                if ((int)submissionForm.ShowDialog(this) == IntConstants.GetConstant(4480)) {
                    fileListView.Items.Clear();
                    System.Windows.Forms.MessageBox.Show(this, StringResources.GetString(14371));
                }
            }
        }

        /// <summary>
        /// Updates the interface in response to a login state change.
        /// </summary>
        /// <param name="sender">The session.</param>
        /// <param name="e">Ignored.</param>
        private void OnLoginStateChanged(object sender, LoginStateChangedEventArgs e) {
            RefreshControls();
        }

        /// <summary>
        /// Updates the interface once the connection has logged off.
        /// </summary>
        /// <param name="sender">The connection.</param>
        /// <param name="e">Ignored.</param>
        private void OnLoggedOff(object sender, Fenrorix.LoggedOffEventArgs e) {
            // This may run from the connection's event, so the refresh goes through Invoke.
            isConnected = IntConstants.GetConstant(4484) != 0;
            RefreshControls();
        }

        /// <summary>
        /// Updates the interface on the dialog's thread.
        /// </summary>
        private void RefreshControls() {
            // Invoke runs UpdateControls synchronously on the thread that owns the form's handle.
            // That lets the session and connection events update the controls from any thread. The
            // handle must already exist, which is why the first call comes from the Load handler.
            Invoke(new Fenrorix.Ui.InvokeDelegate(UpdateControls));
        }

        /// <summary>
        /// Updates the interface in response to a connection event.
        /// </summary>
        /// <param name="sender">The session.</param>
        /// <param name="e">The event's payload.</param>
        private void OnConnectionChanged(object sender, ConnectionEventArgs e) {
            // The LoggedOff handler is detached from the outgoing connection before the field is
            // replaced. Otherwise that connection's log-off would still reach this form.
            if (connection != null) connection.LoggedOff -= new System.EventHandler<Fenrorix.LoggedOffEventArgs>(OnLoggedOff);
            connection = e.Connection;
            // With no connection, isConnected takes the table value and no LoggedOff subscription
            // is made.
            if (connection == null) {
                isConnected = IntConstants.GetConstant(4488) != 0;
                RefreshControls();
                return;
            }

            // isConnected is true only when the connection's LoginState equals the table value.
            isConnected = ((int)connection.LoginState == IntConstants.GetConstant(4492));
            // Each connection that arrives here gets its own LoggedOff subscription, and the
            // previous connection's subscription is removed above.
            connection.LoggedOff += new System.EventHandler<Fenrorix.LoggedOffEventArgs>(OnLoggedOff);
            RefreshControls();
        }

        private void helpLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
            // Resource string 14436 is passed to Process.Start.
            System.Diagnostics.Process.Start(StringResources.GetString(14436));
        }

        private void connectLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
            // Without a saved token the handler calls HideLoginForm and returns, so no connection
            // is attempted.
            if (!LoginSession.HasSavedToken) {
                LoginSession.HideLoginForm(this);
                return;
            }

            isConnecting = IntConstants.GetConstant(4496) != 0;
            RefreshControls();
            try {
                Fenrorix.EreLoginResult loginResult;
                // The out parameter writes the resulting connection straight into the connection
                // field.
                LoginSession.LoginSilently(this, out loginResult, out connection);
            }
            finally {
                // The finally block resets isConnecting and refreshes even if the silent login
                // throws, so the connecting display does not stay stuck.
                isConnecting = IntConstants.GetConstant(4500) != 0;
                RefreshControls();
            }
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">Indicating if managed resources are being disposed of.</param>
        protected override void Dispose(bool disposing) {
            // The designer container is disposed only on the managed path and only if it was
            // created.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes and configures components of the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.fileListView = new System.Windows.Forms.ListView();
            this.fileColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.statusColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.addButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.clearButton = new System.Windows.Forms.Button();
            this.sendButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.infoStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.helpLinkLabel = new System.Windows.Forms.LinkLabel();
            this.connectLinkLabel = new System.Windows.Forms.LinkLabel();
            this.detailLabel = new System.Windows.Forms.Label();
            this.connectionStateLabel = new System.Windows.Forms.Label();
            this.noteLabel = new System.Windows.Forms.Label();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = IntConstants.GetConstant(4508) != 0;
            this.messageLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(4512), IntConstants.GetConstant(4516));
            this.messageLabel.Name = StringResources.GetString(2162);
            this.messageLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(4520), IntConstants.GetConstant(4524));
            this.messageLabel.TabIndex = IntConstants.GetConstant(4528);
            this.messageLabel.Text = StringResources.GetString(14594);
            // 
            // fileListView
            // 
            this.fileListView.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(4532);
            this.fileListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.fileColumnHeader,
            this.statusColumnHeader});
            this.fileListView.FullRowSelect = IntConstants.GetConstant(4548) != 0;
            this.fileListView.Location = new System.Drawing.Point(IntConstants.GetConstant(4552), IntConstants.GetConstant(4556));
            this.fileListView.Name = StringResources.GetString(14633);
            this.fileListView.Size = new System.Drawing.Size(IntConstants.GetConstant(4560), IntConstants.GetConstant(4564));
            this.fileListView.TabIndex = IntConstants.GetConstant(4568);
            this.fileListView.UseCompatibleStateImageBehavior = IntConstants.GetConstant(4572) != 0;
            this.fileListView.View = (System.Windows.Forms.View)IntConstants.GetConstant(4576);
            // 
            // fileColumnHeader
            // 
            this.fileColumnHeader.Text = StringResources.GetString(14666);
            this.fileColumnHeader.Width = IntConstants.GetConstant(4580);
            // 
            // statusColumnHeader
            // 
            this.statusColumnHeader.Text = StringResources.GetString(14683);
            this.statusColumnHeader.Width = IntConstants.GetConstant(4584);
            // 
            // addButton
            // 
            this.addButton.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(4588);
            this.addButton.DialogResult = (System.Windows.Forms.DialogResult)IntConstants.GetConstant(4592);
            this.addButton.Location = new System.Drawing.Point(IntConstants.GetConstant(4596), IntConstants.GetConstant(4600));
            this.addButton.Name = StringResources.GetString(14728);
            this.addButton.Size = new System.Drawing.Size(IntConstants.GetConstant(4604), IntConstants.GetConstant(4608));
            this.addButton.TabIndex = IntConstants.GetConstant(4612);
            this.addButton.Text = StringResources.GetString(14747);
            this.addButton.UseVisualStyleBackColor = IntConstants.GetConstant(4616) != 0;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(4620);
            this.removeButton.DialogResult = (System.Windows.Forms.DialogResult)IntConstants.GetConstant(4624);
            this.removeButton.Location = new System.Drawing.Point(IntConstants.GetConstant(4628), IntConstants.GetConstant(4632));
            this.removeButton.Name = StringResources.GetString(14754);
            this.removeButton.Size = new System.Drawing.Size(IntConstants.GetConstant(4636), IntConstants.GetConstant(4640));
            this.removeButton.TabIndex = IntConstants.GetConstant(4644);
            this.removeButton.Text = StringResources.GetString(14779);
            this.removeButton.UseVisualStyleBackColor = IntConstants.GetConstant(4648) != 0;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // clearButton
            // 
            this.clearButton.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(4652);
            this.clearButton.DialogResult = (System.Windows.Forms.DialogResult)IntConstants.GetConstant(4656);
            this.clearButton.Location = new System.Drawing.Point(IntConstants.GetConstant(4660), IntConstants.GetConstant(4664));
            this.clearButton.Name = StringResources.GetString(14792);
            this.clearButton.Size = new System.Drawing.Size(IntConstants.GetConstant(4668), IntConstants.GetConstant(4672));
            this.clearButton.TabIndex = IntConstants.GetConstant(4676);
            this.clearButton.Text = StringResources.GetString(14815);
            this.clearButton.UseVisualStyleBackColor = IntConstants.GetConstant(4680) != 0;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // sendButton
            // 
            this.sendButton.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(4684);
            this.sendButton.DialogResult = (System.Windows.Forms.DialogResult)IntConstants.GetConstant(4688);
            this.sendButton.Enabled = IntConstants.GetConstant(4692) != 0;
            this.sendButton.Location = new System.Drawing.Point(IntConstants.GetConstant(4696), IntConstants.GetConstant(4700));
            this.sendButton.Name = StringResources.GetString(14826);
            this.sendButton.Size = new System.Drawing.Size(IntConstants.GetConstant(4704), IntConstants.GetConstant(4708));
            this.sendButton.TabIndex = IntConstants.GetConstant(4712);
            this.sendButton.Text = StringResources.GetString(14851);
            this.sendButton.UseVisualStyleBackColor = IntConstants.GetConstant(4716) != 0;
            this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(4720);
            this.cancelButton.DialogResult = (System.Windows.Forms.DialogResult)IntConstants.GetConstant(4724);
            this.cancelButton.Location = new System.Drawing.Point(IntConstants.GetConstant(4728), IntConstants.GetConstant(4732));
            this.cancelButton.Name = StringResources.GetString(14894);
            this.cancelButton.Size = new System.Drawing.Size(IntConstants.GetConstant(4736), IntConstants.GetConstant(4740));
            this.cancelButton.TabIndex = IntConstants.GetConstant(4744);
            this.cancelButton.Text = StringResources.GetString(6441);
            this.cancelButton.UseVisualStyleBackColor = IntConstants.GetConstant(4748) != 0;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Dock = (System.Windows.Forms.DockStyle)IntConstants.GetConstant(4752);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.statusLabel,
                this.infoStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(IntConstants.GetConstant(4768), IntConstants.GetConstant(4772));
            this.statusStrip.Name = StringResources.GetString(6943);
            this.statusStrip.Size = new System.Drawing.Size(IntConstants.GetConstant(4776), IntConstants.GetConstant(4780));
            this.statusStrip.TabIndex = IntConstants.GetConstant(4784);
            this.statusStrip.Text = StringResources.GetString(6974);
            // 
            // statusLabel
            // 
            this.statusLabel.Name = StringResources.GetString(6791);
            this.statusLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(4788), IntConstants.GetConstant(4792));
            this.statusLabel.Text = StringResources.GetString(6832);
            // 
            // infoStatusLabel
            // 
            this.infoStatusLabel.Name = StringResources.GetString(6845);
            this.infoStatusLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(4796), IntConstants.GetConstant(4800));
            this.infoStatusLabel.Text = StringResources.GetString(6898);
            // 
            // helpLinkLabel
            // 
            this.helpLinkLabel.AutoSize = IntConstants.GetConstant(4804) != 0;
            this.helpLinkLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(4808), IntConstants.GetConstant(4812));
            this.helpLinkLabel.Name = StringResources.GetString(6707);
            this.helpLinkLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(4816), IntConstants.GetConstant(4820));
            this.helpLinkLabel.TabIndex = IntConstants.GetConstant(4824);
            this.helpLinkLabel.TabStop = IntConstants.GetConstant(4828) != 0;
            this.helpLinkLabel.Text = StringResources.GetString(14917);
            this.helpLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.helpLinkLabel_LinkClicked);
            // 
            // connectLinkLabel
            // 
            this.connectLinkLabel.AutoSize = IntConstants.GetConstant(4832) != 0;
            this.connectLinkLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(4836), IntConstants.GetConstant(4840));
            this.connectLinkLabel.Name = StringResources.GetString(6530);
            this.connectLinkLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(4844), IntConstants.GetConstant(4848));
            this.connectLinkLabel.TabIndex = IntConstants.GetConstant(4852);
            this.connectLinkLabel.TabStop = IntConstants.GetConstant(4856) != 0;
            this.connectLinkLabel.Text = StringResources.GetString(6549);
            this.connectLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.connectLinkLabel_LinkClicked);
            // 
            // detailLabel
            // 
            this.detailLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(4860), IntConstants.GetConstant(4864));
            this.detailLabel.Name = StringResources.GetString(2448);
            this.detailLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(4868), IntConstants.GetConstant(4872));
            this.detailLabel.TabIndex = IntConstants.GetConstant(4876);
            this.detailLabel.Text = StringResources.GetString(6452);
            // 
            // connectionStateLabel
            // 
            this.connectionStateLabel.AutoSize = IntConstants.GetConstant(4880) != 0;
            this.connectionStateLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(4884), IntConstants.GetConstant(4888));
            this.connectionStateLabel.Name = StringResources.GetString(4037);
            this.connectionStateLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(4892), IntConstants.GetConstant(4896));
            this.connectionStateLabel.TabIndex = IntConstants.GetConstant(4900);
            this.connectionStateLabel.Text = StringResources.GetString(6503);
            // 
            // noteLabel
            // 
            this.noteLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.noteLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(4904), IntConstants.GetConstant(4908));
            this.noteLabel.Name = StringResources.GetString(14964);
            this.noteLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(4912), IntConstants.GetConstant(4916));
            this.noteLabel.TabIndex = IntConstants.GetConstant(4920);
            this.noteLabel.Text = StringResources.GetString(15025);
            this.noteLabel.Visible = IntConstants.GetConstant(4924) != 0;
            // 
            // MainForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.GetFloatConstant(4928), IntConstants.GetFloatConstant(4932));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.GetConstant(4936);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(IntConstants.GetConstant(4940), IntConstants.GetConstant(4944));
            this.Controls.Add(this.noteLabel);
            this.Controls.Add(this.helpLinkLabel);
            this.Controls.Add(this.connectLinkLabel);
            this.Controls.Add(this.detailLabel);
            this.Controls.Add(this.connectionStateLabel);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.sendButton);
            this.Controls.Add(this.clearButton);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.fileListView);
            this.Controls.Add(this.messageLabel);
            this.MaximizeBox = IntConstants.GetConstant(4948) != 0;
            this.Name = StringResources.GetString(15365);
            this.Text = StringResources.GetString(15394);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm2_FormClosing);
            this.Load += new System.EventHandler(this.MainForm2_Load);
            this.statusStrip.ResumeLayout(IntConstants.GetConstant(4952) != 0);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(IntConstants.GetConstant(4956) != 0);
            this.PerformLayout();
        }

        /// <summary>
        /// Updates the interface to reflect the current state of the connection.
        /// </summary>
        private void UpdateControls() {
            // The branches are tested in order. A state matching the first value wins even while
            // isConnecting is set, but isConnecting wins over all later states. A state matching
            // no branch leaves every control as it was.
            StepKind step = LoginSession.LoginState;
            if ((int)step == IntConstants.GetConstant(4960)) {
                connectionStateLabel.Text = StringResources.GetString(7042);
                connectionStateLabel.ForeColor = System.Drawing.Color.Red;
                // Only this branch and the last one write the link text. The other branches keep
                // whatever text was last set.
                connectLinkLabel.Text = "";
                connectLinkLabel.Visible = IntConstants.GetConstant(4964) != 0;
                sendButton.Enabled = IntConstants.GetConstant(4968) != 0;
            } else if (isConnecting || (int)step == IntConstants.GetConstant(4972)) {
                connectionStateLabel.Text = StringResources.GetString(7061);
                connectionStateLabel.ForeColor = System.Drawing.SystemColors.ControlText;
                connectLinkLabel.Visible = IntConstants.GetConstant(4980) != 0;
                sendButton.Enabled = IntConstants.GetConstant(4984) != 0;
            } else if ((int)step == IntConstants.GetConstant(4988)) {
                connectionStateLabel.Text = StringResources.GetString(7086);
                connectionStateLabel.ForeColor = System.Drawing.SystemColors.ControlText;
                connectLinkLabel.Visible = IntConstants.GetConstant(4992) != 0;
                sendButton.Enabled = IntConstants.GetConstant(4996) != 0;
            } else if ((int)step == IntConstants.GetConstant(5000)) {
                connectionStateLabel.Text = StringResources.GetString(7107);
                connectionStateLabel.ForeColor = System.Drawing.Color.Red;
                connectLinkLabel.Visible = IntConstants.GetConstant(5004) != 0;
                sendButton.Enabled = IntConstants.GetConstant(5008) != 0;
            } else if ((int)step == IntConstants.GetConstant(5012)) {
                // This branch shows the same resource text as the previous one, but in the normal
                // color and with its own link text.
                connectionStateLabel.Text = StringResources.GetString(7107);
                connectionStateLabel.ForeColor = System.Drawing.SystemColors.ControlText;
                connectLinkLabel.Text = StringResources.GetString(7134);
                connectLinkLabel.Visible = IntConstants.GetConstant(5016) != 0;
                sendButton.Enabled = IntConstants.GetConstant(5020) != 0;
            }
        }

        /// <summary>
        /// An input file in the list.
        /// </summary>
        private struct FileItem {
            /// <summary>
            /// FileItem is used as a nullable value, which is how CreateFileItem reports that a
            /// file produced no item.
            /// </summary>
            public Fenrorix.IO.File Document;
        }
    }
}
