/*
 * Shows a modal dialog for one Social Security number and lets the user correct it, skip the
 * record or cancel. The constructor stores the original value and the count of records that carry
 * it, and the Load handler uses both to fill the labels and pick the default choice. The OK
 * handler checks the chosen radio button, validates or confirms, sets exactly one of Correct, Skip
 * or Cancel, then sets DialogResult to OK to close the form. Closing by any other means leaves
 * Cancel set instead, so callers read the flags after the dialog returns.
 */
using System;
using Fenrorix;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Imaging;
using System.ServiceModel;
using System.Windows.Forms;

namespace App
{
    public partial class SsnCorrectionForm : System.Windows.Forms.Form
    {

        // Instance vars
        private Fenrorix.SocialSecurity.Ssn originalSsn;
        /// <summary>
        /// Number of records sharing the original value; it decides the button captions and whether
        /// Skip asks for confirmation.
        /// </summary>
        private int recordCount;

        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Label detailLabel;
        private System.Windows.Forms.Label originalSsnLabel;
        private System.Windows.Forms.Label captionLabel;
        private System.Windows.Forms.RadioButton correctRadioButton;
        private System.Windows.Forms.TextBox ssnTextBox;
        private System.Windows.Forms.RadioButton cancelRadioButton;
        private System.Windows.Forms.RadioButton skipRadioButton;
        private System.Windows.Forms.Button okButton;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // Properties
        public bool Correct { get; private set; }

        /// <summary>
        /// Stays null unless the Correct path finishes, so it holds a value only when Correct is
        /// true.
        /// </summary>
        public Fenrorix.SocialSecurity.Ssn? CorrectedSsn { get; private set; }

        public bool Cancel { get; private set; }

        public bool Skip { get; private set; }

        /// <summary>
        /// The stored values are only read later, by the Load and OK handlers.
        /// </summary>
        public SsnCorrectionForm(Fenrorix.SocialSecurity.Ssn originalSsn, int recordCount)
        {
            this.originalSsn = originalSsn;
            this.recordCount = recordCount;
            this.InitializeComponent();
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            if (this.correctRadioButton.Checked)
            {
                Fenrorix.SocialSecurity.Ssn ssn;
                // Any exception in this block, including one from the Ssn constructor, shows
                // "Invalid SSN" and returns, leaving the form open with Correct unset.
                try
                {
                    ssn = new Fenrorix.SocialSecurity.Ssn(this.ssnTextBox.Text);
                    // Entering the unchanged value is allowed, but only after the user confirms
                    // it; answering No returns and keeps the dialog open.
                    if (ssn.Equals(this.originalSsn))
                    {
                        if (MessageBox.Show(this, "The value you entered is the same as the original value.\nYou are not correcting the value.\n\nAre you sure wish to mark this value as\ncorrect in place of \"" + this.originalSsn.ToString() + "\"?", "Confirmation",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return;
                    }
                    this.CorrectedSsn = new Fenrorix.SocialSecurity.Ssn?(ssn);
                }
                catch
                {
                    MessageBox.Show(this, "Invalid SSN.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                this.Correct = true;
            }
            else if (this.skipRadioButton.Checked)
            {
                // With a single record, skipping needs no confirmation.
                if (this.recordCount > 1)
                {
                    DialogResult result = MessageBox.Show(this, this.GetSkipConfirmationMessage(), "Confirmation", 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                        return;
                }
                this.Skip = true;
            }
            else
            {
                // Reached when Cancel is checked, and also when no radio button is checked, which
                // can happen with more than one record because none is preselected.
                this.Cancel = true;
            }

            // Setting DialogResult closes the modal form; because it is OK, the FormClosing
            // handler leaves Cancel alone.
            this.DialogResult = DialogResult.OK;
        }

        private void SsnCorrectionForm_Load(object sender, System.EventArgs e)
        {
            // Clears all three flags so only the choice made in this showing counts.
            this.Cancel = this.Skip = this.Correct = false;
            this.ssnTextBox.Text = this.originalSsnLabel.Text = this.originalSsn.ToString();
            this.ssnTextBox.Focus();

            // Correct is preselected only for a single record; with several records the user must
            // choose explicitly.
            if (this.recordCount == 1)
            {
                this.correctRadioButton.Text = "Correct (Default)";
                this.correctRadioButton.Checked = true;
                this.skipRadioButton.Text = "Skip Record";
            }
            else
            {
                // For a recordCount of 3 this gives "Correct (3 Applicable Records)" and "Skip
                // Records (3)".
                this.correctRadioButton.Text = String.Format("Correct ({0} Applicable Records)", this.recordCount, this.recordCount == 1 ? "Record" : "Records");
                this.skipRadioButton.Text = String.Format("Skip Records ({0})", this.recordCount);
            }
        }

        private void SsnCorrectionForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Closing the window without OK counts as Cancel, so one choice is always set.
            if (this.DialogResult != DialogResult.OK)
                this.Cancel = true;
        }

        private void correctRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires on both checking and unchecking, so the text box is enabled
            // only while Correct is selected.
            this.ssnTextBox.Enabled = this.correctRadioButton.Checked;
        }

        /// <summary>
        /// Builds the text for the Skip confirmation that okButton_Click shows when more than one
        /// record is involved.
        /// </summary>
        private string GetSkipConfirmationMessage()
        {
            return String.Format("Are you sure you do not want to correct this value?\nRecord will not be imported.\n\nThis change will not be saved. You will be asked again to correct this value during the next attempted import. If there are other records with the same SSN, this value will be corrected for all of them.", this.recordCount, this.recordCount == 1 ? "record" : "records");
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only during an explicit dispose, not from the
            // finalizer path.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.detailLabel = new System.Windows.Forms.Label();
            this.originalSsnLabel = new System.Windows.Forms.Label();
            this.captionLabel = new System.Windows.Forms.Label();
            this.correctRadioButton = new System.Windows.Forms.RadioButton();
            this.ssnTextBox = new System.Windows.Forms.TextBox();
            this.cancelRadioButton = new System.Windows.Forms.RadioButton();
            this.skipRadioButton = new System.Windows.Forms.RadioButton();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout(); 
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.Location = new System.Drawing.Point(40, 16);
            this.messageLabel.Name = "";
            this.messageLabel.Size = new System.Drawing.Size(128, 16);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "";
            // 
            // detailLabel
            // 
            this.detailLabel.AutoSize = true;
            this.detailLabel.Font = new System.Drawing.Font("Lucida Console", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            this.detailLabel.Location = new System.Drawing.Point(8, 40);
            this.detailLabel.Name = "";
            this.detailLabel.Size = new System.Drawing.Size(112, 16);
            this.detailLabel.TabIndex = 4;
            this.detailLabel.Text = "";
            // 
            // originalSsnLabel
            // 
            this.originalSsnLabel.AutoSize = true;
            this.originalSsnLabel.Location = new System.Drawing.Point(120, 40);
            this.originalSsnLabel.Name = "";
            this.originalSsnLabel.Size = new System.Drawing.Size(104, 16);
            this.originalSsnLabel.TabIndex = 5;
            this.originalSsnLabel.Text = "";
            // 
            // captionLabel
            // 
            this.captionLabel.Location = new System.Drawing.Point(120, 16);
            this.captionLabel.Name = "";
            this.captionLabel.Size = new System.Drawing.Size(56, 16);
            this.captionLabel.TabIndex = 1;
            this.captionLabel.Text = ""; 
            // 
            // correctRadioButton
            // 
            this.correctRadioButton.AutoSize = true;
            this.correctRadioButton.Location = new System.Drawing.Point(8, 80);
            this.correctRadioButton.Name = "";
            this.correctRadioButton.Size = new System.Drawing.Size(112, 24);
            this.correctRadioButton.TabIndex = 0;
            this.correctRadioButton.TabStop = true;
            this.correctRadioButton.Text = "";
            this.correctRadioButton.UseVisualStyleBackColor = true;
            this.correctRadioButton.CheckedChanged += new System.EventHandler(this.correctRadioButton_CheckedChanged);
            // 
            // ssnTextBox
            // 
            this.ssnTextBox.Location = new System.Drawing.Point(120, 80);
            this.ssnTextBox.Name = "";
            this.ssnTextBox.Size = new System.Drawing.Size(64, 21); 
            this.ssnTextBox.TabIndex = 1;
            // 
            // cancelRadioButton
            // 
            this.cancelRadioButton.AutoSize = true;
            this.cancelRadioButton.Location = new System.Drawing.Point(8, 112);
            this.cancelRadioButton.Name = "";
            this.cancelRadioButton.Size = new System.Drawing.Size(280, 24);
            this.cancelRadioButton.TabIndex = 0;
            this.cancelRadioButton.TabStop = true;
            this.cancelRadioButton.Text = "";
            this.cancelRadioButton.UseVisualStyleBackColor = true;
            // 
            // skipRadioButton
            // 
            this.skipRadioButton.AutoSize = true;
            this.skipRadioButton.Location = new System.Drawing.Point(8, 144);
            this.skipRadioButton.Name = "";
            this.skipRadioButton.Size = new System.Drawing.Size(280, 24);
            this.skipRadioButton.TabIndex = 2;
            this.skipRadioButton.TabStop = true;
            this.skipRadioButton.Text = "";
            this.skipRadioButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.okButton.Location = new System.Drawing.Point(72, 176);
            this.okButton.Name = "";
            this.okButton.Size = new System.Drawing.Size(96, 24);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // SsnCorrectionForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(296, 206);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.skipRadioButton);
            this.Controls.Add(this.cancelRadioButton);
            this.Controls.Add(this.ssnTextBox);
            this.Controls.Add(this.correctRadioButton);
            this.Controls.Add(this.captionLabel);
            this.Controls.Add(this.originalSsnLabel);
            this.Controls.Add(this.detailLabel);
            this.Controls.Add(this.messageLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SsnCorrectionForm_FormClosing);
            this.Load += new System.EventHandler(this.SsnCorrectionForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
