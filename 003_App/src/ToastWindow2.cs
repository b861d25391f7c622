/*
 * Shows a short message with one or two buttons in a form that a toast manager drives through the
 * IToastWindow members for opacity, location, size and showing. A caller sets ToastManager and may
 * override the button captions, then calls ShowInfo, ShowConfirm or ShowQuestion. Each of these
 * stores the text and button mode, then resizes the form and lays out its controls around the
 * measured message. A button click returns the window to the manager with FreeWindow, then records
 * the answer for the current mode in UserResponse and raises Responded.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Fenrorix.Ui;
using System.Resources;
using Fenrorix.Converter.Properties;
using Fenrorix.Util;
using System.Drawing;

namespace App
{
    /// <summary>
    /// message box shown as a toast window
    /// </summary>
    public class ToastWindow2 : Form, Fenrorix.Ui.IToastWindow
    {
        #region Fields

        /// <summary>
        /// Text from the last Show call; PositionAndSizeControls measures it and copies it into
        /// mMessageLabel.
        /// </summary>
        private string mMessage;
        /// <summary>
        /// Set once a caller assigns FirstButtonText and never cleared, so every later Show call
        /// keeps the custom caption instead of the default for the mode.
        /// </summary>
        private bool mOverrideOkText = false;
        private bool mOverrideCancelText = false;
        /// <summary>
        /// Button mode from the last Show call; it drives the captions, the layout and which
        /// DialogResult each click reports. Before any Show call it holds the enum's zero value,
        /// MessageBoxButtons.OK.
        /// </summary>
        private MessageBoxButtons _buttons;
        private IContainer components = null;
        private Label mMessageLabel;
        private Button mOkButton;
        private Button mCancelButton;
        private Label mImageLabel;
        #endregion
        #region Ctors

        /// <summary>
        /// constructor
        /// </summary>
        public ToastWindow2()
        {
            // Read by PositionAndSizeControls as the wrapping width for MeasureString, so it must
            // be set before any Show call.
            MaxWidth = IntConstants.GetConstant(17188);
            this.InitializeComponent();
        }

       
        #endregion

        /// <summary>
        /// Raised after UserResponse is updated, carrying the same DialogResult.
        /// </summary>
        public event EventHandler<Fenrorix.Util.EventArgs<System.Windows.Forms.DialogResult>> Responded;

        /// <summary>
        /// result of the user action
        /// </summary>
        public DialogResult UserResponse { get; private set; }
        
        /// <summary>
        /// message box button
        /// </summary>
        public string FirstButtonText
        {
            get
            {
                return mOkButton.Text;
            }
            set
            {
                mOkButton.Text = value;
                // Marks the caption as custom so PositionAndSizeControls will not replace it with
                // the mode's default.
                mOverrideOkText = true;
            }
        }

        /// <summary>
        /// message box button
        /// </summary>
        public string SecondButtonText
        {
            get
            {
                return mCancelButton.Text;
            }
            set
            {
                mCancelButton.Text = value;
                // Same rule as FirstButtonText, for the second button.
                mOverrideCancelText = true;
            }
        }

        /// <summary>
        /// shows an information message with an ok button
        /// </summary>
        /// <param name="text"></param>
        public void ShowInfo(string text)
        {
            mMessage = text;
            this._buttons = MessageBoxButtons.OK;
            // None of the Show methods makes the form visible; they only prepare content and
            // layout. The window appears through IToastWindow.Show.
            this.PositionAndSizeControls();
        }

        /// <summary>
        /// shows a message with ok and cancel buttons
        /// </summary>
        /// <param name="text">that text that we wish to display</param>
        public void ShowConfirm(string text)
        {
            mMessage = text;
            this._buttons = MessageBoxButtons.OKCancel;
            this.PositionAndSizeControls();
        }

        /// <summary>
        /// shows a question with yes and no buttons
        /// </summary>
        /// <param name="text"></param>
        public void ShowQuestion(string text)
        {
            mMessage = text;
            this._buttons = MessageBoxButtons.YesNo;
             this.PositionAndSizeControls();
        }

        private void ToastWindow2_Load(object sender, EventArgs arguments)
        {
        }

        /// <summary>
        /// position and size the controls based on the size of the message 
        /// </summary>
        private void PositionAndSizeControls()
        {
            SizeF size;
            using (Graphics g = this.CreateGraphics())
            {
                 // Passing MaxWidth makes MeasureString wrap the text at that width, so a long
                 // message grows taller rather than wider.
                 size = g.MeasureString(mMessage, mMessageLabel.Font, this.MaxWidth);
            }
            // The casts truncate, so a measured 212.7 by 41.3 becomes a 212 by 41 label.
            int labelWidth = (int)size.Width;
            int labelHeight = (int)size.Height;

            mMessageLabel.Text = mMessage;

            // The window is the label plus fixed margins, and the buttons and image below are
            // placed from its bottom and right edges, so they follow the message size.
            int windowWidth = labelWidth + IntConstants.GetConstant(16940);
            int windowHeight = labelHeight + IntConstants.GetConstant(16944);

            this.Size = new Size(windowWidth, windowHeight);
            mMessageLabel.Size = new Size(labelWidth, labelHeight);

            mOkButton.Top = windowHeight - IntConstants.GetConstant(16948);

            mCancelButton.Top = windowHeight - IntConstants.GetConstant(16952);

            mImageLabel.Left = windowWidth - IntConstants.GetConstant(16956);
            mImageLabel.Top = windowHeight - IntConstants.GetConstant(16960);

            // A null caption means the existing text is kept. This happens for the cancel button
            // in OK mode, where that button is hidden anyway.
            string okButtonText = null;
            string cancelButtonText = null;

            bool hideCancelButton = false;

            switch (_buttons)
            {
                case MessageBoxButtons.OK:
                    // set the text to be ok
                    okButtonText = Resources.StrMessageBoxButtonOk;
                    hideCancelButton = true;
                    break;
                case MessageBoxButtons.OKCancel:
                    
                    okButtonText = Resources.StrMessageBoxButtonOk;
                    cancelButtonText = Resources.StrMessageBoxButtonCancel;
                    break;

                case MessageBoxButtons.YesNo:
                    okButtonText = Resources.StrMessageBoxButtonYes;
                    cancelButtonText = Resources.StrMessageBoxButtonNo;
                    break;
                    
                
            }

            if (mOverrideOkText == false)
                mOkButton.Text = okButtonText;

            // The null check stops OK mode from blanking the second button's caption.
            if (mOverrideCancelText == false && cancelButtonText != null)
                mCancelButton.Text = cancelButtonText;

            // Read after this.Size was set, so the centring uses the new client width, which
            // excludes any border.
            Rectangle clientArea = this.ClientRectangle;

            // In OK mode the cancel button is hidden; the other modes show it again, so a window
            // reused for a confirm or question after an info message shows the second button.
            if (hideCancelButton)
            {
                this.mCancelButton.Visible = false;
                // Centred alone, for example a client width of 300 and a button width of 75 give
                // Left = (300 - 75) / 2 = 112.
                mOkButton.Left = (clientArea.Width - mOkButton.Width) / 2;
            }

            else
            {
                // Made visible again because an earlier info message on the same window may have
                // hidden it.
                this.mCancelButton.Visible = true;
                // The pair plus the gap between them is centred as one block, and the second
                // button is then placed after the first.
                int totalWidth = this.mOkButton.Width + IntConstants.GetConstant(16988) + this.mCancelButton.Width;
                mOkButton.Left = (clientArea.Width - totalWidth) / 2;
                mCancelButton.Left = mOkButton.Left + this.mOkButton.Width + IntConstants.GetConstant(16996);
                
            }
        }

        /// <summary>
        /// respond to a message box response
        /// </summary>
        /// <param name="result"></param>
        private void NotifyUserResponse(DialogResult result)
        {
            // Set before the event is raised so that handlers reading UserResponse see the new
            // value.
            this.UserResponse = result;

            // With no subscribers the result is only kept in UserResponse.
            if (Responded != null)
                Responded(this, new Fenrorix.Util.EventArgs<DialogResult>(result));
        }

        #region Events

        /// <summary>
        /// occurs when the user clicks the ok button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="arguments"></param>
        private void mOkButton_Click(object sender, EventArgs arguments)
        {
            // The window is handed back to the manager before the answer is reported, and the same
            // happens in the cancel handler.
            this.ToastManager.FreeWindow(this);
            switch (_buttons)
            {

                case MessageBoxButtons.OK:
                    NotifyUserResponse(System.Windows.Forms.DialogResult.OK);
                    break;
                case MessageBoxButtons.OKCancel:
                    NotifyUserResponse(System.Windows.Forms.DialogResult.OK);
                    break;
                case MessageBoxButtons.YesNo:
                    NotifyUserResponse(System.Windows.Forms.DialogResult.Yes);
                    break;
            }

        }

        /// <summary>
        /// occurs when the user clicks the cancel button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="arguments"></param>
        private void mCancelButton_Click(object sender, EventArgs arguments)
        {
            this.ToastManager.FreeWindow(this);
            switch (_buttons)
            {

                case MessageBoxButtons.OK:
                    NotifyUserResponse(System.Windows.Forms.DialogResult.Cancel);
                    break;
                case MessageBoxButtons.OKCancel:
                    NotifyUserResponse(System.Windows.Forms.DialogResult.Cancel);
                    break;
                case MessageBoxButtons.YesNo:
                    NotifyUserResponse(System.Windows.Forms.DialogResult.No);
                    break;
            }

        }

        /// <summary>
        /// Must be set before a button is clicked or OnToastComplete runs, because both call
        /// FreeWindow on it directly.
        /// </summary>
        public Fenrorix.Ui.IToastManager ToastManager { get; set; }

        public void OnToastStart()
        {
            
        }

        public void OnToastComplete()
        {
            // Frees the window when the toast finishes without a click; Responded is not raised on
            // this path.
            this.ToastManager.FreeWindow(this);
        }
        #endregion

        #region Properties
        /// <summary>
        /// maximum width of the label containing the message
        /// </summary>
        public int MaxWidth { get; set; }
        #endregion

        /// <summary>
        /// Disposes the designer container when one exists, then lets Form release the controls and
        /// its handle.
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
        /// Builds the four controls and the form settings from IntConstants and StringResources
        /// lookups. The initial label and form sizes are replaced by PositionAndSizeControls on
        /// each Show call.
        /// </summary>
        private void InitializeComponent()
        {
            this.mMessageLabel = new System.Windows.Forms.Label();
            this.mOkButton = new System.Windows.Forms.Button();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mImageLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mMessageLabel
            // 
            this.mMessageLabel.BackColor = System.Drawing.Color.Transparent;
            this.mMessageLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(17028), IntConstants.GetConstant(17032));
            this.mMessageLabel.Name = StringResources.GetString(51688);
            this.mMessageLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(17036), IntConstants.GetConstant(17040));
            this.mMessageLabel.TabIndex = IntConstants.GetConstant(17044);
            this.mMessageLabel.Text = StringResources.GetString(51699);
            // 
            // mOkButton
            // 
            this.mOkButton.Location = new System.Drawing.Point(IntConstants.GetConstant(17048), IntConstants.GetConstant(17052));
            this.mOkButton.Name = StringResources.GetString(51722);
            this.mOkButton.Size = new System.Drawing.Size(IntConstants.GetConstant(17056), IntConstants.GetConstant(17060));
            this.mOkButton.TabIndex = IntConstants.GetConstant(17064);
            this.mOkButton.Text = StringResources.GetString(51722);
            this.mOkButton.UseVisualStyleBackColor = true;
            this.mOkButton.Click += new System.EventHandler(this.mOkButton_Click);
            // 
            // mCancelButton
            // 
            this.mCancelButton.Location = new System.Drawing.Point(IntConstants.GetConstant(17072), IntConstants.GetConstant(17076));
            this.mCancelButton.Name = StringResources.GetString(51737);
            this.mCancelButton.Size = new System.Drawing.Size(IntConstants.GetConstant(17080), IntConstants.GetConstant(17084));
            this.mCancelButton.TabIndex = IntConstants.GetConstant(17088);
            this.mCancelButton.Text = StringResources.GetString(51737);
            this.mCancelButton.UseVisualStyleBackColor = true;
            this.mCancelButton.Click += new System.EventHandler(this.mCancelButton_Click);
            // 
            // mImageLabel
            // 
            this.mImageLabel.BackColor = System.Drawing.Color.Transparent;
            this.mImageLabel.Image = Resources.ToastImage;
            this.mImageLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(17096), IntConstants.GetConstant(17100));
            this.mImageLabel.Name = StringResources.GetString(51752);
            this.mImageLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(17104), IntConstants.GetConstant(17108));
            this.mImageLabel.TabIndex = IntConstants.GetConstant(17112);
            // 
            // ToastWindow2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.GetSingle(17116), IntConstants.GetSingle(17120));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.GetConstant(17124);
            this.BackgroundImage = Resources.ToastBackground;
            this.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)IntConstants.GetConstant(17128);
            this.ClientSize = new System.Drawing.Size(IntConstants.GetConstant(17132), IntConstants.GetConstant(17136));
            this.ControlBox = IntConstants.GetConstant(17140) != 0;
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this.mOkButton);
            this.Controls.Add(this.mImageLabel);
            this.Controls.Add(this.mMessageLabel);
            this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)IntConstants.GetConstant(17144);
            this.MaximizeBox = IntConstants.GetConstant(17148) != 0;
            this.MinimizeBox = IntConstants.GetConstant(17152) != 0;
            this.Name = StringResources.GetString(51771);
            this.ShowIcon = IntConstants.GetConstant(17156) != 0;
            this.ShowInTaskbar = IntConstants.GetConstant(17160) != 0;
            this.SizeGripStyle = (System.Windows.Forms.SizeGripStyle)IntConstants.GetConstant(17164);
            this.StartPosition = (System.Windows.Forms.FormStartPosition)IntConstants.GetConstant(17168);
            this.TopMost = IntConstants.GetConstant(17172) != 0;
            this.Load += new System.EventHandler(this.ToastWindow2_Load);
            this.ResumeLayout(false);
        }

        #region IToastWindow Members

        /// <summary>
        /// The explicit interface members pass straight through to the Form's own properties, so
        /// the manager reads and writes the real window state.
        /// </summary>
        double IToastWindow.Opacity
        {
            get
            {
                return this.Opacity;
            }
            set
            {
                this.Opacity = value;
            }
        }

        Point IToastWindow.Location
        {
            get
            {
                return this.Location;
            }
            set
            {
                this.Location = value;
            }
        }

        Size IToastWindow.Size
        {
            get
            {
                return this.Size;
            }
            set
            {
                this.Size = value;
            }
        }

        /// <summary>
        /// This is the only step that makes the prepared window visible.
        /// </summary>
        void IToastWindow.Show()
        {
            this.Show();
        }

        #endregion
    }
}
