namespace App
{
    partial class SubmissionSettingsForm
    {
        private bool pdfFilenameForSsnCommandLine;
        private System.Windows.Forms.CheckBox checkBoxLimitSsnSubmissionErrors;
        private System.Windows.Forms.NumericUpDown numericUpDownSsnSubmissionMax;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Label detailLabel;
        private System.Windows.Forms.Button buttonSaveSettings;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelCommandLineArguments;
        private System.Windows.Forms.TextBox textBoxPdfFilename;
        private System.Windows.Forms.Label labelPdfFilenameExample;
        private System.Windows.Forms.LinkLabel labelAutoSetPdfFilename;
        private System.Windows.Forms.CheckBox checkBoxSsnSubmissionReport;
        private System.Windows.Forms.Label labelSsnSubmissionReportFileExample;
        private System.Windows.Forms.LinkLabel labelSsnSubmissionReportFinishHelp;
        private System.Windows.Forms.CheckBox checkBoxDisplayConversionProgressPopup;
        private System.Windows.Forms.CheckBox checkBoxUpdateOuptutPdfSignerLog;

        private System.ComponentModel.IContainer components = null;

        public SubmissionSettingsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.checkBoxLimitSsnSubmissionErrors = new System.Windows.Forms.CheckBox();
            this.numericUpDownSsnSubmissionMax = new System.Windows.Forms.NumericUpDown();
            this.messageLabel = new System.Windows.Forms.Label();
            this.checkBoxSsnSubmissionReport = new System.Windows.Forms.CheckBox();
            this.detailLabel = new System.Windows.Forms.Label();
            this.textBoxSsnSubmissionReportFileExample = new System.Windows.Forms.TextBox();
            this.buttonSaveSettings = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkBoxDisplayConversionProgressPopup = new System.Windows.Forms.CheckBox();
            this.labelSsnSubmissionReportFileExample = new System.Windows.Forms.Label();
            this.textBoxPdfFilename = new System.Windows.Forms.TextBox();
            this.labelCommandLineArguments = new System.Windows.Forms.Label();
            this.labelPdfFilenameExample = new System.Windows.Forms.Label();
            this.labelAutoSetPdfFilename = new System.Windows.Forms.LinkLabel();
            this.labelSsnSubmissionReportFinishHelp = new System.Windows.Forms.LinkLabel();
            this.checkBoxUpdateOuptutPdfSignerLog = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSsnSubmissionMax)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxLimitSsnSubmissionErrors
            // 
            this.checkBoxLimitSsnSubmissionErrors.AutoSize = true;
            this.checkBoxLimitSsnSubmissionErrors.Location = new System.Drawing.Point(12, 112);
            this.checkBoxLimitSsnSubmissionErrors.Name = "checkBoxLimitSsnSubmissionErrors";
            this.checkBoxLimitSsnSubmissionErrors.Size = new System.Drawing.Size(346, 17);
            this.checkBoxLimitSsnSubmissionErrors.TabIndex = 2;
            this.checkBoxLimitSsnSubmissionErrors.Text = "Stop and wait for Supervisor Review after [X] possible forms errors...";
            this.checkBoxLimitSsnSubmissionErrors.UseVisualStyleBackColor = true;
            this.checkBoxLimitSsnSubmissionErrors.Click += new System.EventHandler(this.checkBoxLimitSsnSubmissionErrors_CheckedChanged);
            // 
            // numericUpDownSsnSubmissionMax
            // 
            this.numericUpDownSsnSubmissionMax.Location = new System.Drawing.Point(366, 111);
            this.numericUpDownSsnSubmissionMax.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDownSsnSubmissionMax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSsnSubmissionMax.Name = "numericUpDownSsnSubmissionMax";
            this.numericUpDownSsnSubmissionMax.Size = new System.Drawing.Size(47, 20);
            this.numericUpDownSsnSubmissionMax.TabIndex = 4;
            this.numericUpDownSsnSubmissionMax.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.Location = new System.Drawing.Point(72, 59);
            this.messageLabel.Name = "labelSsnSubmissionErrorWarning";
            this.messageLabel.Size = new System.Drawing.Size(282, 13);
            this.messageLabel.TabIndex = 3;
            this.messageLabel.Text = "Warning: Stop reviewing forms when this error count is reached.";
            // 
            // checkBoxSsnSubmissionReport
            // 
            this.checkBoxSsnSubmissionReport.AutoSize = true;
            this.checkBoxSsnSubmissionReport.Location = new System.Drawing.Point(12, 185);
            this.checkBoxSsnSubmissionReport.Name = "checkBoxSsnSubmissionReport";
            this.checkBoxSsnSubmissionReport.Size = new System.Drawing.Size(340, 17);
            this.checkBoxSsnSubmissionReport.TabIndex = 16;
            this.checkBoxSsnSubmissionReport.Text = "Create a tab-delimited report about the conversion progress and results";
            this.checkBoxSsnSubmissionReport.UseVisualStyleBackColor = true;
            // 
            // detailLabel
            // 
            this.detailLabel.AutoSize = true;
            this.detailLabel.Location = new System.Drawing.Point(30, 162);
            this.detailLabel.Name = "labelSsnSubmissionErrorFlagMessage";
            this.detailLabel.Size = new System.Drawing.Size(77, 13);
            this.detailLabel.TabIndex = 6;
            this.detailLabel.Text = "Flag message:";
            // 
            // textBoxSsnSubmissionReportFileExample
            // 
            this.textBoxSsnSubmissionReportFileExample.Location = new System.Drawing.Point(153, 84);
            this.textBoxSsnSubmissionReportFileExample.Name = "textBoxSsnSubmissionReportFileExample";
            this.textBoxSsnSubmissionReportFileExample.Size = new System.Drawing.Size(296, 20);
            this.textBoxSsnSubmissionReportFileExample.TabIndex = 20;
            this.textBoxSsnSubmissionReportFileExample.Text = "C:\\Fenrorix_Converter\\AutoConvertSsnSubmissionReport_Jan.txt";
            this.textBoxSsnSubmissionReportFileExample.TextChanged += new System.EventHandler(this.textBoxSsnSubmissionReportFileExample_TextChanged);
            // 
            // buttonSaveSettings
            // 
            this.buttonSaveSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveSettings.Location = new System.Drawing.Point(300, 212);
            this.buttonSaveSettings.Name = "buttonSaveSettings";
            this.buttonSaveSettings.Size = new System.Drawing.Size(107, 23);
            this.buttonSaveSettings.TabIndex = 8;
            this.buttonSaveSettings.Text = "Save Settings";
            this.buttonSaveSettings.UseVisualStyleBackColor = true;
            this.buttonSaveSettings.Click += new System.EventHandler(this.buttonSaveSettings_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(413, 212);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // checkBoxDisplayConversionProgressPopup
            // 
            this.checkBoxDisplayConversionProgressPopup.AutoSize = true;
            this.checkBoxDisplayConversionProgressPopup.Location = new System.Drawing.Point(12, 238);
            this.checkBoxDisplayConversionProgressPopup.Name = "checkBoxDisplayConversionProgressPopup";
            this.checkBoxDisplayConversionProgressPopup.Size = new System.Drawing.Size(354, 17);
            this.checkBoxDisplayConversionProgressPopup.TabIndex = 23;
            this.checkBoxDisplayConversionProgressPopup.Text = "Display status popups (error warning, forms converted count, output path info, etc" +
                ".)";
            this.checkBoxDisplayConversionProgressPopup.UseVisualStyleBackColor = true;
            // 
            // labelSsnSubmissionReportFileExample
            // 
            this.labelSsnSubmissionReportFileExample.AutoSize = true;
            this.labelSsnSubmissionReportFileExample.Location = new System.Drawing.Point(48, 87);
            this.labelSsnSubmissionReportFileExample.Name = "labelSsnSubmissionReportFileExample";
            this.labelSsnSubmissionReportFileExample.Size = new System.Drawing.Size(105, 13);
            this.labelSsnSubmissionReportFileExample.TabIndex = 19;
            this.labelSsnSubmissionReportFileExample.Text = "Progress report file:";
            // 
            // textBoxPdfFilename
            // 
            this.textBoxPdfFilename.Location = new System.Drawing.Point(125, 28);
            this.textBoxPdfFilename.Name = "textBoxPdfFilename";
            this.textBoxPdfFilename.Size = new System.Drawing.Size(389, 20);
            this.textBoxPdfFilename.TabIndex = 12;
            this.textBoxPdfFilename.Text = "signature.pdf";
            this.textBoxPdfFilename.TextChanged += new System.EventHandler(this.textBoxPdfFilename_TextChanged);
            // 
            // labelCommandLineArguments
            // 
            this.labelCommandLineArguments.AutoSize = true;
            this.labelCommandLineArguments.Location = new System.Drawing.Point(9, 32);
            this.labelCommandLineArguments.Name = "labelCommandLineArguments";
            this.labelCommandLineArguments.Size = new System.Drawing.Size(110, 13);
            this.labelCommandLineArguments.TabIndex = 11;
            this.labelCommandLineArguments.Text = "PDF signature filename";
            // 
            // labelPdfFilenameExample
            // 
            this.labelPdfFilenameExample.AutoSize = true;
            this.labelPdfFilenameExample.Location = new System.Drawing.Point(16, 65);
            this.labelPdfFilenameExample.Name = "labelPdfFilenameExample";
            this.labelPdfFilenameExample.Size = new System.Drawing.Size(295, 13);
            this.labelPdfFilenameExample.TabIndex = 22;
            this.labelPdfFilenameExample.Text = "Progress report file:";
            // 
            // labelAutoSetPdfFilename
            // 
            this.labelAutoSetPdfFilename.AutoSize = true;
            this.labelAutoSetPdfFilename.Location = new System.Drawing.Point(7, 8);
            this.labelAutoSetPdfFilename.Name = "labelAutoSetPdfFilename";
            this.labelAutoSetPdfFilename.Size = new System.Drawing.Size(593, 17);
            this.labelAutoSetPdfFilename.TabIndex = 13;
            this.labelAutoSetPdfFilename.TabStop = true;
            this.labelAutoSetPdfFilename.Text = "Update the filename to auto-detect the PDF (download form from SSA.gov, convert i" +
                "t, upload form to iCi with the PDF's original filename, then Export the form to " +
                "PDF)";
            this.labelAutoSetPdfFilename.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelAutoSetPdfFilename_LinkClicked);
            // 
            // labelSsnSubmissionReportFinishHelp
            // 
            this.labelSsnSubmissionReportFinishHelp.AutoSize = true;
            this.labelSsnSubmissionReportFinishHelp.Location = new System.Drawing.Point(326, 204);
            this.labelSsnSubmissionReportFinishHelp.Name = "labelSsnSubmissionReportFinishHelp";
            this.labelSsnSubmissionReportFinishHelp.Size = new System.Drawing.Size(171, 17);
            this.labelSsnSubmissionReportFinishHelp.TabIndex = 21;
            this.labelSsnSubmissionReportFinishHelp.TabStop = true;
            this.labelSsnSubmissionReportFinishHelp.Text = "Update the filename to auto-detect the PDF (download form from SSA.gov, convert i" +
                "t, upload form to iCi with the PDF's original filename, then Export the form to " +
                "PDF)";
            this.labelSsnSubmissionReportFinishHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelSsnSubmissionReportFinishHelp_LinkClicked);
            // 
            // checkBoxUpdateOuptutPdfSignerLog
            // 
            this.checkBoxUpdateOuptutPdfSignerLog.AutoSize = true;
            this.checkBoxUpdateOuptutPdfSignerLog.Location = new System.Drawing.Point(12, 262);
            this.checkBoxUpdateOuptutPdfSignerLog.Name = "checkBoxUpdateOuptutPdfSignerLog";
            this.checkBoxUpdateOuptutPdfSignerLog.Size = new System.Drawing.Size(307, 17);
            this.checkBoxUpdateOuptutPdfSignerLog.TabIndex = 24;
            this.checkBoxUpdateOuptutPdfSignerLog.Text = "Update Fenrorix Converter\\Reports\\PDF Signer Activity Log.txt";
            this.checkBoxUpdateOuptutPdfSignerLog.UseVisualStyleBackColor = true;
            // 
            // SubmissionSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 293);
            this.Controls.Add(this.checkBoxUpdateOuptutPdfSignerLog);
            this.Controls.Add(this.labelSsnSubmissionReportFinishHelp);
            this.Controls.Add(this.labelAutoSetPdfFilename);
            this.Controls.Add(this.labelPdfFilenameExample);
            this.Controls.Add(this.textBoxPdfFilename);
            this.Controls.Add(this.labelCommandLineArguments);
            this.Controls.Add(this.labelSsnSubmissionReportFileExample);
            this.Controls.Add(this.checkBoxDisplayConversionProgressPopup);
            this.Controls.Add(this.buttonSaveSettings);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.textBoxSsnSubmissionReportFileExample);
            this.Controls.Add(this.detailLabel);
            this.Controls.Add(this.checkBoxSsnSubmissionReport);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.numericUpDownSsnSubmissionMax);
            this.Controls.Add(this.checkBoxLimitSsnSubmissionErrors);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AutomationSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Fenrorix SS4/SSA429 Converter - Convert SS4 to PDF and Save/Submit Advanced Set" +
                "tings";
            this.Load += new System.EventHandler(this.AutomationSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSsnSubmissionMax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxSsnSubmissionReportFileExample;
    }
}
