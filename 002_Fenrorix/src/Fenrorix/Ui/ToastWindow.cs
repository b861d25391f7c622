/*
 * A borderless, topmost notice window fades in, stays fully opaque for a while, then fades out and
 * disposes itself. It also offers links to view the PDF, save it elsewhere, or close the window.
 * Load places the window and starts a timer. Each tick subtracts the real elapsed time from
 * _fadeDuration, sets Opacity for the current phase, and asks ScheduleTimer for the next interval.
 * The mouse-hover and save-dialog flags are shared by every timer method: while either is set the
 * timer stays stopped at full opacity, and clearing both restarts the countdown.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Fenrorix.Ui
{
    public class ToastWindow : Form
    {
        /// <summary>
        /// Tick interval during fade-in and fade-out, and also the length of the fade-in (from 8000
        /// down to 7000 remaining).
        /// </summary>
        private const int MS_BETWEEN_UPDATES = 1000;
        /// <summary>
        /// Total countdown in milliseconds: fade-in while above 7000, hold from 7000 to 3000,
        /// fade-out below 3000.
        /// </summary>
        private const int DEFAULT_FADE_DURATION = 8000;
        /// <summary>
        /// Remaining time at which fade-out starts, which also makes it the fade-out length.
        /// </summary>
        private const int DEFAULT_DURATION_BEFORE_FADE_OUT = 3000;

        /// <summary>
        /// TickCount at the last measurement, so each tick subtracts only the time since then.
        /// </summary>
        private int _lastTickCount;
        private Timer _timer;
        private bool _isMouseHovering;
        private bool _isSaveDialogOpen;
        /// <summary>
        /// Replaced after a successful save, so View then opens the saved copy.
        /// </summary>
        private IO.File _pdfFile;
        private readonly string _content;
        private readonly bool _isError;
        private IContainer components;
        private Label _messageLabel;
        private LinkLabel _viewPdfLinkLabel;
        private Label _iconLabel;
        private LinkLabel _saveAsLinkLabel;
        private LinkLabel _closeLinkLabel;
        public ToastWindow(IO.File pdfFile, string content, bool error)
        {
            _pdfFile = pdfFile;
            _content = content;
            _isError = error;
            InitializeComponent();
        }

        /// <summary>
        /// Remaining lifetime in milliseconds, counted down by ticks and raised to at least 3000
        /// after the save dialog.
        /// </summary>
        private int _fadeDuration = DEFAULT_FADE_DURATION;

        private void ToastWindow_Load(object sender, EventArgs e)
        {
            _messageLabel.Text = _content;
            // An error notice has no usable PDF, so the View and Save links are hidden.
            if (_isError)
            {
                _viewPdfLinkLabel.Visible = false;
                _saveAsLinkLabel.Visible = false;
            }

            // PLACE THE ToastWindow WINDOW IN 
            //   THE BOTTOM RIGHT HAND CORNER 
            //   OF THE SCREEN ABOVE THE 
            //   Microsoft Windows 
            //   SYSTEM TRAY AREA.
            this.Left = SystemInformation.WorkingArea.Size.Width - this.Width - 20;
            // Offsets come from the working area's size, 20 pixels in from its right and bottom
            // edges.
            this.Top = SystemInformation.WorkingArea.Size.Height - this.Height - 20;

            _lastTickCount = Environment.TickCount;
            _fadeDuration = DEFAULT_FADE_DURATION;

            _timer = new Timer();
            _timer.Tick += new EventHandler(this.ShowToastWindowTimer_Tick);
            // With 8000 remaining, ScheduleTimer picks the 1000 ms interval and starts the timer.
            this.ScheduleTimer();
        }
        /// <summary>
        /// Opacity by phase: at 7500 remaining it is 1 - (7500-3000-4000)/1000 = 0.5; during the
        /// hold it is 1; at 1500 it is 1 - (3000-1500)/3000 = 0.5.
        /// </summary>
        private void ShowToastWindowTimer_Tick(object sender, EventArgs e) {
            // 
            // If the mouse is hovering 
            //    over the Popup, 
            //    or is opening a save file dialog, 
            //    then do NOT fade away, 
            //    and exit without doing any work:
            //
            if (_isMouseHovering || _isSaveDialogOpen) {
                // Stops the timer; ScheduleTimer also refuses to restart while either flag is set,
                // so the countdown is frozen.
                this.CloseSaveAsDialog();
                return;
            }

            // 
            // GET THE ELAPSED TIME FROM THE 
            //   LAST INVOCATION OF THIS EVENT HANDLER:
            //
            int tickCount = Environment.TickCount;
            // Time spent between ticks is charged against the remaining duration, whatever the
            // timer interval was.
            this._fadeDuration -= (tickCount - this._lastTickCount);
            this._lastTickCount = tickCount;
            // 
            // check the time remaining until 
            //   this popup window fades away.
            // 
            if (this._fadeDuration <= 0)
            {
                // dispose of the timer
                this._timer.Dispose();
                // close this popup window
                this.Dispose();
                return;
            } // done fading away

            // 
            // if we're fading down, ...
            //
            if (this._fadeDuration < DEFAULT_DURATION_BEFORE_FADE_OUT)
            {
                // ... then slowly decrease the opacity 
                //     so that the popup fades down:
                this.Opacity = Math.Max(0.0, 1.0 -
                                (DEFAULT_DURATION_BEFORE_FADE_OUT - this._fadeDuration) / (double)DEFAULT_DURATION_BEFORE_FADE_OUT);
            }
            else if (this._fadeDuration > 7000)
            {
                // ... else if we're still fading up, 
                //     slowly increase the opacity 
                //     so that the popup fades up:
                this.Opacity = Math.Max(0.0, 1.0 -
                                (this._fadeDuration - DEFAULT_DURATION_BEFORE_FADE_OUT - 4000) / (double)MS_BETWEEN_UPDATES);
            }
            else
            {
                // ... then we've finished fading up, 
                //     so maintain max opacity 
                //     for a few seconds:
                this.Opacity = 1.0;
            }

            // Re-arms the timer after the interval has been recomputed for the new phase.
            this.ScheduleTimer();
        }

        private void ScheduleTimer() {
            if (_isMouseHovering 
                || _isSaveDialogOpen)
                return;

            // During the hold, one long interval runs until fade-out begins: at 6900 remaining it
            // is 6900-3000 = 3900 ms. Otherwise ticks come every 1000 ms, so fade-out drops
            // opacity in steps of about a third.
            _timer.Interval = (_fadeDuration > 7000 || _fadeDuration <= DEFAULT_DURATION_BEFORE_FADE_OUT)
                ? MS_BETWEEN_UPDATES
                : _fadeDuration - DEFAULT_DURATION_BEFORE_FADE_OUT;

            // The baseline is reset only when starting from stopped, so time spent paused is not
            // subtracted on the next tick.
            if (!_timer.Enabled)
            {
                _lastTickCount = Environment.TickCount;
                _timer.Start();
            }
        }
        /// <summary>
        /// Closes the window at once, whatever the phase.
        /// </summary>
        private void _closeLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            _timer.Dispose();
            this.Dispose();
        }
        /// <summary>
        /// Do not fade out when the mouse 
        /// is hovering over the window.
        /// </summary>
        void ShowToastWindow_MouseEnter(object sender, EventArgs e) {
            Debug.WriteLine("ShowToastWindow_MouseEnter");
            _isMouseHovering = true;
            // The flag is set first, so ResetTimer makes the window opaque and stops the timer.
            this.ResetTimer();
        }
        /// <summary>
        /// Resume fading when the mouse 
        /// is no longer hovering over 
        /// the window.
        /// </summary>
        void ShowToastWindow_MouseLeave(object sender, EventArgs e) {
            Debug.WriteLine("ShowToastWindow_MouseLeave");
            // MouseLeave also fires when the pointer moves onto a child label, so hovering ends
            // only if the pointer is outside the client area.
            var cursor = this.PointToClient(Cursor.Position);
            var bounds = this.ClientRectangle;
            if (!bounds.Contains(cursor))
            {
                _isMouseHovering = false;
                this.ResetTimer();
            }
        }
        /// <summary>
        /// Only stops the timer; it touches no dialog.
        /// </summary>
        private void CloseSaveAsDialog() {
            if (_timer.Enabled) _timer.Stop();
        }
        /// <summary>
        /// While paused, this forces full opacity and stops the timer; otherwise it reschedules,
        /// which restarts the timer if it is stopped.
        /// </summary>
        private void ResetTimer()
        {
            // THE APPLICATION USES THE TIMER 
            // TO MAKE THE POPUP WINDOW FADE IN, 
            // HANG A WHILE, AND THEN FADE AWAY.  
            // THEREFORE, IF WE'RE IN ANY OF THOSE 
            // PHASES, THEN RESET THE TIMER 
            // (SINCE THE USER IS OPENING A 
            // SAVE FILE DIALOG) SO THAT 
            // WHEN THE USER RETURNS FROM 
            // THE SAVE-FILE DIALOG,
            // THE POPUP WINDOW 
            // RESUMES THE 
            // FADE UP, 
            // HANG A WHILE, 
            // THEN FADES DOWN 
            // SEQUENCE:
            if (_isMouseHovering 
                || _isSaveDialogOpen)
            {
                this.Opacity = 1.0;
                this.CloseSaveAsDialog();
            }
            else
            {
                this.ScheduleTimer();
            }
        }
        /// <summary>
        /// Opens the PDF file.
        /// </summary>
        void viewPdfLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Hands the file's full path to Process.Start.
            Process.Start(_pdfFile.FullName);
        }
        void SaveAsLinkLabelLinkClicked(object sender
                                        , LinkLabelLinkClickedEventArgs e) {
            // The flag is set before ResetTimer, so the window stays opaque and the timer is
            // stopped while the dialog is up.
            _isSaveDialogOpen = true;
            this.ResetTimer();
            try {
                var saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog.Title = "Save PDF File As ...";
                saveFileDialog.Filter = "PDF files (*.pdf)|*.pdf";
                saveFileDialog.CheckFileExists = false;
                saveFileDialog.CheckPathExists = true;
                saveFileDialog.FileName = _pdfFile.NameWithoutExtension();
                saveFileDialog.InitialDirectory = _pdfFile.Folder();

                // Shows the dialog again after a failed copy so another path can be chosen; Cancel
                // ends the loop, and finally still runs.
                while (saveFileDialog.ShowDialog() == DialogResult.OK) {
                    try {
                        // The copy is skipped when the chosen path equals the current one,
                        // ignoring case.
                        if (!saveFileDialog.FileName.Equals(_pdfFile.FullName 
                                , StringComparison.InvariantCultureIgnoreCase)) {
                            // The last argument overwrites an existing file at the target.
                            System.IO.File.Copy(_pdfFile.FullName, saveFileDialog.FileName
                                            , true);
                        }
                        // After the copy, the old file is destroyed and the field is repointed to
                        // the chosen path.
                        _pdfFile.Destroy();
                        _pdfFile = new Fenrorix.IO.File(saveFileDialog.FileName);
                        // Returning from here still runs the finally block, which resumes the
                        // countdown.
                        return;
                    }
                    catch (Exception ex) {
                        MessageBox.Show(this, "Unable to save PDF file to '" + ex.Message
                                        , "Whoops"
                                        , MessageBoxButtons.OK
                                        , MessageBoxIcon.Warning
                                );
                    }
                }
            } 
            finally {
                // Ensures a full fade-out after the dialog: with 500 ms left, this becomes 3000.
                _fadeDuration = Math.Max(_fadeDuration, DEFAULT_DURATION_BEFORE_FADE_OUT);
                _isSaveDialogOpen = false;
                this.ResetTimer();
            }
        }
        /// <summary>
        /// Disposes the designer container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the controls. The form starts at opacity 0 with no border or taskbar entry, and
        /// the Load and mouse handlers that drive the countdown are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources 
                        = new System.ComponentModel.ComponentResourceManager(typeof(ToastWindow));
            this._messageLabel = new System.Windows.Forms.Label();
            _viewPdfLinkLabel = new System.Windows.Forms.LinkLabel();
            _iconLabel = new System.Windows.Forms.Label();
            _saveAsLinkLabel = new System.Windows.Forms.LinkLabel();
            _closeLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // _messageLabel
            // 
            this._messageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._messageLabel.BackColor = System.Drawing.Color.Transparent;
            this._messageLabel.Location = new System.Drawing.Point(48, 9);
            this._messageLabel.Name = "_messageLabel";
            this._messageLabel.Size = new System.Drawing.Size(350, 31);
            this._messageLabel.TabIndex = 0;
            this._messageLabel.Text = "If you want, you can open or save this proposal.";
            this._messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _viewPdfLinkLabel
            // 
            _viewPdfLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            _viewPdfLinkLabel.AutoSize = true;
            _viewPdfLinkLabel.BackColor = System.Drawing.Color.Transparent;
            _viewPdfLinkLabel.Location = new System.Drawing.Point(48, 71);
            _viewPdfLinkLabel.Name = "_viewPdfLinkLabel";
            _viewPdfLinkLabel.Size = new System.Drawing.Size(37, 15);
            _viewPdfLinkLabel.TabIndex = 1;
            _viewPdfLinkLabel.TabStop = true;
            _viewPdfLinkLabel.Text = "View";
            _viewPdfLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(viewPdfLinkLabel_LinkClicked);
            // 
            // _iconLabel
            // 
            _iconLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            _iconLabel.BackColor = System.Drawing.Color.Transparent;
            _iconLabel.Image = ((System.Drawing.Image)(resources.GetObject("_iconLabel.Image")));
            _iconLabel.Location = new System.Drawing.Point(5, 11);
            _iconLabel.Name = "_iconLabel";
            _iconLabel.Size = new System.Drawing.Size(36, 31);
            _iconLabel.TabIndex = 2;
            // 
            // _saveAsLinkLabel
            // 
            _saveAsLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            _saveAsLinkLabel.AutoSize = true;
            _saveAsLinkLabel.BackColor = System.Drawing.Color.Transparent;
            _saveAsLinkLabel.Location = new System.Drawing.Point(95, 71);
            _saveAsLinkLabel.Name = "_saveAsLinkLabel";
            _saveAsLinkLabel.Size = new System.Drawing.Size(55, 15);
            _saveAsLinkLabel.TabIndex = 3;
            _saveAsLinkLabel.TabStop = true;
            _saveAsLinkLabel.Text = "Save as ...";
            _saveAsLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(SaveAsLinkLabelLinkClicked);
            // 
            // _closeLinkLabel
            // 
            _closeLinkLabel.ActiveLinkColor = System.Drawing.Color.Blue;
            _closeLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            _closeLinkLabel.BackColor = System.Drawing.Color.Transparent;
            _closeLinkLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            _closeLinkLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _closeLinkLabel.Image = ((System.Drawing.Image)(resources.GetObject("_closeLinkLabel.Image")));
            _closeLinkLabel.LinkColor = System.Drawing.Color.Blue;
            _closeLinkLabel.Location = new System.Drawing.Point(352, 71);
            _closeLinkLabel.Name = "_closeLinkLabel";
            _closeLinkLabel.Size = new System.Drawing.Size(36, 15);
            _closeLinkLabel.TabIndex = 4;
            _closeLinkLabel.VisitedLinkColor = System.Drawing.Color.Blue;
            _closeLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(_closeLinkLabel_LinkClicked);
            // 
            // ShowToastWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(400, 91);
            this.ControlBox = false;
            this.Controls.Add(_closeLinkLabel);
            this.Controls.Add(_saveAsLinkLabel);
            this.Controls.Add(_iconLabel);
            this.Controls.Add(_viewPdfLinkLabel);
            this.Controls.Add(this._messageLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowToastWindow";
            this.Opacity = 0D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ToastWindow_Load);
            this.MouseEnter += new System.EventHandler(this.ShowToastWindow_MouseEnter);
            this.MouseLeave += new System.EventHandler(ShowToastWindow_MouseLeave);
            // The pointer can leave the window straight from a label, which then gets the event.
            foreach (System.Windows.Forms.Control child in this.Controls)
                child.MouseLeave += new System.EventHandler(ShowToastWindow_MouseLeave);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
