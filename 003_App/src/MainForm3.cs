/*
 * Runs the client's start window, keeping at most one instance in a static field that ShowMainForm
 * either reactivates or builds anew. On load the form fills its message and version labels, warns
 * when the session is not authenticated, attaches a status bar presenter and starts a version
 * check whose result goes to a LoadState callback. Each link label opens a file, a web address or
 * a modal dialog. The close button, the lookup button and the FormClosed handler each set the
 * static field back to null, so the next ShowMainForm call builds a fresh form. Every position,
 * size, flag and text of the controls comes from ConstantTable and ResourceStrings lookups.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Start window of the client.
    /// </summary>
    public partial class MainForm3 : System.Windows.Forms.Form
    {

        #region Constructors (1)
        /// <summary>
        /// Inititalizes an instance of the MainForm3 class.
        /// </summary>
        public MainForm3()
            : base()
        {
            // Builds and wires all controls. It must run before Load, because MainForm3_Load
            // writes to htmlLabelMessage, labelVersion and statusStrip.
            InitializeComponent();
        }
        #endregion Constructors

        #region Fields (19)
        private System.Windows.Forms.Label labelProject;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonLookup;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.LinkLabel linkLog;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelBusy;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelStatus;
        private System.Windows.Forms.LinkLabel linkUserReport;
        private System.Windows.Forms.LinkLabel linkWeb;
        private System.Windows.Forms.LinkLabel linkReconnect;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.LinkLabel linkLicense;
        private System.Windows.Forms.LinkLabel linkManage;
        private HtmlRenderer.HtmlLabel htmlLabelMessage;
        private System.Windows.Forms.LinkLabel linkUserGuide;
        /// <summary>
        /// InitializeComponent never assigns this, so Dispose only disposes it if other code sets
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Shared across all calls to ShowMainForm and cleared on every path that closes the form.
        /// </summary>
        private static MainForm3 instance = null;
        #endregion Fields

        #region Methods (18)

        // Public Static Methods (2) 
        /// <summary>
        /// Shows and activates the single instance of this form, first
        /// showing the main form when the service is not running.
        /// </summary>
        public static void ShowMainForm()
        {
            if (MainForm3.instance != null)
            {
                // An existing window is only brought forward, never recreated.
                MainForm3.instance.Activate();
            }
            else
            {
                if (!Program.Services.State.IsAuthenticated)
                {
                    // ShowDialog blocks until MainForm closes, and this form is then created
                    // whatever that dialog's outcome was.
                    new MainForm().ShowDialog();
                }
                MainForm3.instance = new MainForm3();
                // Set after construction, so it overrides the StartPosition that
                // InitializeComponent assigned.
                MainForm3.instance.StartPosition = (FormStartPosition)ConstantTable.GetConstant(13264);
                MainForm3.instance.Show();
                MainForm3.instance.Activate();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the login form is open
        /// </summary>
        public static bool IsInitialized
        {
            get
            {
                // Reports LoginSession's form state, not anything held by this class.
                return LoginSession.IsFormOpen;
            }
        }

        // Instance Methods (16) 

        private void requestPage()
        {
            // The callback receives only this state object, so it carries both the task and the
            // owning form.
            LoadState state = new LoadState();
            state.owner = this;
            // Sets both buttons from one table flag before the check starts.
            setEnabled(ConstantTable.GetConstant(13268) != 0);
            this.labelProject.Text = ResourceStrings.GetString(40750);
            // Sends the running assembly's version. The task is tied to this form before the
            // completion callback is registered.
            state.pageTask = Program.Services.CheckVersion(BuildInfo.AssemblyVersion.ToString());
            state.pageTask.Synchronize(this);
            state.pageTask.OnCompleted(new Fenrorix.Util.Callback<System.Xml.XmlDocument>(state.OnPageLoaded));
        }

        /// <summary>
        /// Builds diagnostic text in up to three parts: the request URI, then either the proxy and
        /// whether it has credentials or a fixed no-proxy line, then either the HTTP status code
        /// and description or a fixed line when no response arrived. Example: with no proxy and a
        /// null response, only the URI line, the no-proxy line and the final fixed text appear. The
        /// exception's Request must not be null, because its Proxy is read at once.
        /// </summary>
        internal static string describeWebException(Fenrorix.FenrorixWebException exception)
        {
            StringBuilder result = new StringBuilder();
            HttpWebRequest request = exception.Request;
            HttpWebResponse response = exception.Response;
            IWebProxy proxy = request.Proxy;
            result.AppendFormat(ResourceStrings.GetString(27354), request.RequestUri);
            // A proxy that is bypassed for this address counts as no proxy.
            if (proxy != null && !proxy.IsBypassed(request.Address))
            {
                result.AppendFormat(ResourceStrings.GetString(27385), request.Proxy.GetProxy(request.Address));
                result.AppendFormat(ResourceStrings.GetString(27426), proxy.Credentials != null ? ResourceStrings.GetString(27492) : ResourceStrings.GetString(27479));
            }
            else result.AppendLine(ResourceStrings.GetString(27497));
            if (response != null)
            {
                result.AppendFormat(ResourceStrings.GetString(27532), (object)response.StatusCode, response.StatusDescription);
            }
            else result.AppendFormat(ResourceStrings.GetString(27587));
            return result.ToString();
        }

        /// <summary>
        /// The close and lookup buttons are always enabled or disabled together.
        /// </summary>
        private void setEnabled(bool enabled)
        {
            this.buttonClose.Enabled = enabled;
            this.buttonLookup.Enabled = enabled;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Closing the login-session forms is passed to the UI thread before this form clears
            // the static field and closes.
            Fenrorix.Ui.UiThread.Invoke((Fenrorix.Ui.InvokeDelegate)delegate()
            {
                LoginSession.CloseFormsOnUiThread();
            });
            MainForm3.instance = null;
            this.Close();
        }

        private void buttonLookup_Click(object sender, EventArgs e)
        {
            // Shown modelessly, so the lookup form stays open after this window closes.
            new SsnLookupForm().Show();
            MainForm3.instance = null;
            this.Close();
        }

        private void MainForm3_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Hands activation back to Program before the static field is cleared; the field is
            // also cleared here when the form is closed in other ways.
            Program.ActivateForm(this);
            MainForm3.instance = null;
        }

        private void MainForm3_Load(object sender, EventArgs e)
        {
            // Registers this form with Program before any of its controls are filled.
            Program.ShowForm(this);
            this.Icon = Properties.Resources.ApplicationIcon;
            Fenrorix.FenrorixState state = Program.Services.State;
            this.htmlLabelMessage.Text = ResourceStrings.GetString(40835);
            this.labelVersion.Text = String.Format(ResourceStrings.GetString(39110), BuildInfo.AssemblyVersion.ToString(ConstantTable.GetConstant(13284)));
            // Only a warning; loading goes on after the message box is dismissed.
            if (!state.IsAuthenticated)
            {
                MessageBox.Show(ResourceStrings.GetString(30246));
            }
            // The presenter is not stored in a field here.
            new StatusBarPresenter(this.statusStrip);
            // Runs last, so the labels already hold their text when the check starts.
            requestPage();
        }

        private void linkLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Fenrorix.IO.File file;
            Process process;
            file = Fenrorix.Common.Logger.File;
            // Starts a process on the logger file's full path; the returned Process is not used.
            process = Process.Start(file.FullName);
        }

        private void linkUserReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            UserReport report = new UserReport();
            try
            {
            }
            finally
            {
                if (report != null) ((IDisposable)report).Dispose();
            }
        }

        private void linkWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ProcessStartInfo info = new ProcessStartInfo(ResourceStrings.GetString(41419));
            Process.Start(info);
        }

        private void linkLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = ResourceStrings.GetString(41500);
            // Whether the shell opens the license target depends on a table flag.
            info.UseShellExecute = ConstantTable.GetConstant(13296) != 0;
            Process one = Process.Start(info);
        }

        private void linkReconnect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ReconnectDialog reconnect = new ReconnectDialog();
            // Modal and owned by this form, so this window waits until the dialog closes.
            reconnect.ShowDialog(this);
        }

        private void linkManage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SettingsForm settings = new SettingsForm();
            settings.StartPosition = (FormStartPosition)ConstantTable.GetConstant(13300);
            settings.ShowDialog(this);
        }

        private void linkUserGuide_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the credentials dialog modally, discards its result and disposes it in the
            // finally block even if ShowDialog throws.
            CredentialsModify credentials = new CredentialsModify();
            try
            {
                DialogResult result = credentials.ShowDialog(this);
            }
            finally
            {
                if (credentials != null)
                {
                    ((IDisposable)credentials).Dispose();
                }
            }
        }

        /// <summary>
        /// Disposes the container only on an explicit dispose, then lets the base Form release its
        /// handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the status strip and the form while the controls are configured,
        /// then resumed in reverse order so the strip is laid out before the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelProject = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonLookup = new System.Windows.Forms.Button();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.linkLog = new System.Windows.Forms.LinkLabel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelBusy = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.linkUserReport = new System.Windows.Forms.LinkLabel();
            this.linkWeb = new System.Windows.Forms.LinkLabel();
            this.linkReconnect = new System.Windows.Forms.LinkLabel();
            this.labelVersion = new System.Windows.Forms.Label();
            this.messageLabel = new System.Windows.Forms.Label();
            this.linkLicense = new System.Windows.Forms.LinkLabel();
            this.linkManage = new System.Windows.Forms.LinkLabel();
            this.htmlLabelMessage = new HtmlRenderer.HtmlLabel();
            this.linkUserGuide = new System.Windows.Forms.LinkLabel();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // labelProject
            //
            this.labelProject.AutoSize = ConstantTable.GetConstant(13308) != 0;
            this.labelProject.Location = new System.Drawing.Point(ConstantTable.GetConstant(13312), ConstantTable.GetConstant(13316));
            this.labelProject.Name = ResourceStrings.GetString(9687);
            this.labelProject.Size = new System.Drawing.Size(ConstantTable.GetConstant(13320), ConstantTable.GetConstant(13324));
            this.labelProject.TabIndex = ConstantTable.GetConstant(13328);
            this.labelProject.Text = ResourceStrings.GetString(41585);
            //
            // buttonClose
            //
            this.buttonClose.Location = new System.Drawing.Point(ConstantTable.GetConstant(13332), ConstantTable.GetConstant(13336));
            this.buttonClose.Name = ResourceStrings.GetString(41678);
            this.buttonClose.Size = new System.Drawing.Size(ConstantTable.GetConstant(13340), ConstantTable.GetConstant(13344));
            this.buttonClose.TabIndex = ConstantTable.GetConstant(13348);
            this.buttonClose.Text = ResourceStrings.GetString(41717);
            this.buttonClose.UseVisualStyleBackColor = ConstantTable.GetConstant(13352) != 0;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            //
            // buttonLookup
            //
            this.buttonLookup.Anchor = (System.Windows.Forms.AnchorStyles)ConstantTable.GetConstant(13356);
            this.buttonLookup.Location = new System.Drawing.Point(ConstantTable.GetConstant(13360), ConstantTable.GetConstant(13364));
            this.buttonLookup.Name = ResourceStrings.GetString(41772);
            this.buttonLookup.Size = new System.Drawing.Size(ConstantTable.GetConstant(13368), ConstantTable.GetConstant(13372));
            this.buttonLookup.TabIndex = ConstantTable.GetConstant(13376);
            this.buttonLookup.Text = ResourceStrings.GetString(41805);
            this.buttonLookup.UseVisualStyleBackColor = ConstantTable.GetConstant(13380) != 0;
            this.buttonLookup.Click += new System.EventHandler(this.buttonLookup_Click);
            //
            // labelCopyright
            //
            this.labelCopyright.Anchor = (System.Windows.Forms.AnchorStyles)ConstantTable.GetConstant(13384);
            this.labelCopyright.Location = new System.Drawing.Point(ConstantTable.GetConstant(13388), ConstantTable.GetConstant(13392));
            this.labelCopyright.Name = ResourceStrings.GetString(2925);
            this.labelCopyright.Size = new System.Drawing.Size(ConstantTable.GetConstant(13396), ConstantTable.GetConstant(13400));
            this.labelCopyright.TabIndex = ConstantTable.GetConstant(13404);
            this.labelCopyright.Text = ResourceStrings.GetString(41860);
            //
            // linkLog
            //
            this.linkLog.Anchor = (System.Windows.Forms.AnchorStyles)ConstantTable.GetConstant(13408);
            this.linkLog.AutoSize = ConstantTable.GetConstant(13412) != 0;
            this.linkLog.Location = new System.Drawing.Point(ConstantTable.GetConstant(13416), ConstantTable.GetConstant(13420));
            this.linkLog.Name = ResourceStrings.GetString(42186);
            this.linkLog.Size = new System.Drawing.Size(ConstantTable.GetConstant(13424), ConstantTable.GetConstant(13428));
            this.linkLog.TabIndex = ConstantTable.GetConstant(13432);
            this.linkLog.TabStop = ConstantTable.GetConstant(13436) != 0;
            this.linkLog.Text = ResourceStrings.GetString(42223);
            this.linkLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLog_LinkClicked);
            //
            // statusStrip
            //
            this.statusStrip.Dock = (System.Windows.Forms.DockStyle)ConstantTable.GetConstant(13440);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelBusy,
            this.toolStripStatusLabelStatus});
            this.statusStrip.Location = new System.Drawing.Point(ConstantTable.GetConstant(13456), ConstantTable.GetConstant(13460));
            this.statusStrip.Name = ResourceStrings.GetString(6943);
            this.statusStrip.Size = new System.Drawing.Size(ConstantTable.GetConstant(13464), ConstantTable.GetConstant(13468));
            this.statusStrip.TabIndex = ConstantTable.GetConstant(13472);
            this.statusStrip.Text = ResourceStrings.GetString(6974);
            //
            // toolStripStatusLabelBusy
            //
            this.toolStripStatusLabelBusy.Name = ResourceStrings.GetString(6791);
            this.toolStripStatusLabelBusy.Size = new System.Drawing.Size(ConstantTable.GetConstant(13476), ConstantTable.GetConstant(13480));
            this.toolStripStatusLabelBusy.Text = ResourceStrings.GetString(6832);
            //
            // toolStripStatusLabelStatus
            //
            this.toolStripStatusLabelStatus.Name = ResourceStrings.GetString(6845);
            this.toolStripStatusLabelStatus.Size = new System.Drawing.Size(ConstantTable.GetConstant(13484), ConstantTable.GetConstant(13488));
            this.toolStripStatusLabelStatus.Spring = ConstantTable.GetConstant(13492) != 0;
            this.toolStripStatusLabelStatus.Text = ResourceStrings.GetString(6898);
            this.toolStripStatusLabelStatus.TextAlign = (System.Drawing.ContentAlignment)ConstantTable.GetConstant(13496);
            //
            // linkUserReport
            //
            this.linkUserReport.Anchor = (System.Windows.Forms.AnchorStyles)ConstantTable.GetConstant(13500);
            this.linkUserReport.AutoSize = ConstantTable.GetConstant(13504) != 0;
            this.linkUserReport.Location = new System.Drawing.Point(ConstantTable.GetConstant(13508), ConstantTable.GetConstant(13512));
            this.linkUserReport.Name = ResourceStrings.GetString(42256);
            this.linkUserReport.Size = new System.Drawing.Size(ConstantTable.GetConstant(13516), ConstantTable.GetConstant(13520));
            this.linkUserReport.TabIndex = ConstantTable.GetConstant(13524);
            this.linkUserReport.TabStop = ConstantTable.GetConstant(13528) != 0;
            this.linkUserReport.Text = ResourceStrings.GetString(42281);
            this.linkUserReport.Visible = ConstantTable.GetConstant(13532) != 0;
            this.linkUserReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUserReport_LinkClicked);
            //
            // linkWeb
            //
            this.linkWeb.Anchor = (System.Windows.Forms.AnchorStyles)ConstantTable.GetConstant(13536);
            this.linkWeb.AutoSize = ConstantTable.GetConstant(13540) != 0;
            this.linkWeb.Location = new System.Drawing.Point(ConstantTable.GetConstant(13544), ConstantTable.GetConstant(13548));
            this.linkWeb.Name = ResourceStrings.GetString(42300);
            this.linkWeb.Size = new System.Drawing.Size(ConstantTable.GetConstant(13552), ConstantTable.GetConstant(13556));
            this.linkWeb.TabIndex = ConstantTable.GetConstant(13560);
            this.linkWeb.TabStop = ConstantTable.GetConstant(13564) != 0;
            this.linkWeb.Text = ResourceStrings.GetString(42337);
            this.linkWeb.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkWeb_LinkClicked);
            //
            // linkReconnect
            //
            this.linkReconnect.Anchor = (System.Windows.Forms.AnchorStyles)ConstantTable.GetConstant(13568);
            this.linkReconnect.AutoSize = ConstantTable.GetConstant(13572) != 0;
            this.linkReconnect.Location = new System.Drawing.Point(ConstantTable.GetConstant(13576), ConstantTable.GetConstant(13580));
            this.linkReconnect.Name = ResourceStrings.GetString(42483);
            this.linkReconnect.Size = new System.Drawing.Size(ConstantTable.GetConstant(13584), ConstantTable.GetConstant(13588));
            this.linkReconnect.TabIndex = ConstantTable.GetConstant(13592);
            this.linkReconnect.TabStop = ConstantTable.GetConstant(13596) != 0;
            this.linkReconnect.Text = ResourceStrings.GetString(42530);
            this.linkReconnect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReconnect_LinkClicked);
            //
            // labelVersion
            //
            this.labelVersion.Anchor = (System.Windows.Forms.AnchorStyles)ConstantTable.GetConstant(13600);
            this.labelVersion.AutoSize = ConstantTable.GetConstant(13604) != 0;
            this.labelVersion.Location = new System.Drawing.Point(ConstantTable.GetConstant(13608), ConstantTable.GetConstant(13612));
            this.labelVersion.Name = ResourceStrings.GetString(40632);
            this.labelVersion.Size = new System.Drawing.Size(ConstantTable.GetConstant(13616), ConstantTable.GetConstant(13620));
            this.labelVersion.TabIndex = ConstantTable.GetConstant(13624);
            this.labelVersion.Text = ResourceStrings.GetString(40657);
            //
            // messageLabel
            //
            this.messageLabel.AutoSize = ConstantTable.GetConstant(13628) != 0;
            this.messageLabel.Font = new System.Drawing.Font(ResourceStrings.GetString(18463), ConstantTable.GetFloat(13632), (System.Drawing.FontStyle)ConstantTable.GetConstant(13636), (System.Drawing.GraphicsUnit)ConstantTable.GetConstant(13640), (byte)ConstantTable.GetConstant(13644));
            this.messageLabel.ForeColor = System.Drawing.Color.FromArgb(ConstantTable.GetConstant(13648), ConstantTable.GetConstant(13652), ConstantTable.GetConstant(13656));
            this.messageLabel.Location = new System.Drawing.Point(ConstantTable.GetConstant(13660), ConstantTable.GetConstant(13664));
            this.messageLabel.Name = ResourceStrings.GetString(2162);
            this.messageLabel.Size = new System.Drawing.Size(ConstantTable.GetConstant(13668), ConstantTable.GetConstant(13672));
            this.messageLabel.TabIndex = ConstantTable.GetConstant(13676);
            this.messageLabel.Text = ResourceStrings.GetString(42571);
            //
            // linkLicense
            //
            this.linkLicense.AutoSize = ConstantTable.GetConstant(13680) != 0;
            this.linkLicense.Location = new System.Drawing.Point(ConstantTable.GetConstant(13684), ConstantTable.GetConstant(13688));
            this.linkLicense.Name = ResourceStrings.GetString(42670);
            this.linkLicense.Size = new System.Drawing.Size(ConstantTable.GetConstant(13692), ConstantTable.GetConstant(13696));
            this.linkLicense.TabIndex = ConstantTable.GetConstant(13700);
            this.linkLicense.TabStop = ConstantTable.GetConstant(13704) != 0;
            this.linkLicense.Text = ResourceStrings.GetString(42723);
            this.linkLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLicense_LinkClicked);
            //
            // linkManage
            //
            this.linkManage.Anchor = (System.Windows.Forms.AnchorStyles)ConstantTable.GetConstant(13708);
            this.linkManage.AutoSize = ConstantTable.GetConstant(13712) != 0;
            this.linkManage.Location = new System.Drawing.Point(ConstantTable.GetConstant(13716), ConstantTable.GetConstant(13720));
            this.linkManage.Name = ResourceStrings.GetString(34209);
            this.linkManage.Size = new System.Drawing.Size(ConstantTable.GetConstant(13724), ConstantTable.GetConstant(13728));
            this.linkManage.TabIndex = ConstantTable.GetConstant(13732);
            this.linkManage.TabStop = ConstantTable.GetConstant(13736) != 0;
            this.linkManage.Text = ResourceStrings.GetString(28859);
            this.linkManage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkManage_LinkClicked);
            //
            // htmlLabelMessage
            //
            this.htmlLabelMessage.AutoSize = ConstantTable.GetConstant(13740) != 0;
            this.htmlLabelMessage.BackColor = System.Drawing.Color.Transparent;
            this.htmlLabelMessage.BaseStylesheet = null;
            this.htmlLabelMessage.Location = new System.Drawing.Point(ConstantTable.GetConstant(13744), ConstantTable.GetConstant(13748));
            this.htmlLabelMessage.Name = ResourceStrings.GetString(42782);
            this.htmlLabelMessage.Size = new System.Drawing.Size(ConstantTable.GetConstant(13752), ConstantTable.GetConstant(13756));
            this.htmlLabelMessage.TabIndex = ConstantTable.GetConstant(13760);
            this.htmlLabelMessage.Text = ResourceStrings.GetString(42841);
            //
            // linkUserGuide
            //
            this.linkUserGuide.AutoSize = ConstantTable.GetConstant(13764) != 0;
            this.linkUserGuide.Location = new System.Drawing.Point(ConstantTable.GetConstant(13768), ConstantTable.GetConstant(13772));
            this.linkUserGuide.Name = ResourceStrings.GetString(34841);
            this.linkUserGuide.Size = new System.Drawing.Size(ConstantTable.GetConstant(13776), ConstantTable.GetConstant(13780));
            this.linkUserGuide.TabIndex = ConstantTable.GetConstant(13784);
            this.linkUserGuide.TabStop = ConstantTable.GetConstant(13788) != 0;
            this.linkUserGuide.Text = ResourceStrings.GetString(34864);
            this.linkUserGuide.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUserGuide_LinkClicked);
            //
            // MainForm3
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(ConstantTable.GetFloat(13792), ConstantTable.GetFloat(13796));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)ConstantTable.GetConstant(13800);
            this.ClientSize = new System.Drawing.Size(ConstantTable.GetConstant(13804), ConstantTable.GetConstant(13808));
            this.Controls.Add(this.linkUserGuide);
            this.Controls.Add(this.htmlLabelMessage);
            this.Controls.Add(this.linkManage);
            this.Controls.Add(this.linkLicense);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.linkReconnect);
            this.Controls.Add(this.linkWeb);
            this.Controls.Add(this.linkUserReport);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.linkLog);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.buttonLookup);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelProject);
            this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)ConstantTable.GetConstant(13812);
            this.MaximizeBox = ConstantTable.GetConstant(13816) != 0;
            this.Name = ResourceStrings.GetString(43087);
            this.StartPosition = (System.Windows.Forms.FormStartPosition)ConstantTable.GetConstant(13820);
            this.Text = ResourceStrings.GetString(1597);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm3_FormClosed);
            this.Load += new System.EventHandler(this.MainForm3_Load);
            this.statusStrip.ResumeLayout(ConstantTable.GetConstant(13824) != 0);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(ConstantTable.GetConstant(13828) != 0);
            this.PerformLayout();
        }
        #endregion Methods

        private sealed partial class LoadState
        {
            /// <summary>
            /// Task of the version check; its XmlDocument result is passed to OnPageLoaded.
            /// </summary>
            public Fenrorix.Event.Task<System.Xml.XmlDocument> pageTask;
            /// <summary>
            /// Form that started the check, kept so the callback can reach it.
            /// </summary>
            public MainForm3 owner;
        }
    }
}
