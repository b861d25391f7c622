namespace App {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Text;

    public partial class ReportForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent() {
            startDatePicker = new System.Windows.Forms.DateTimePicker();
            messageLabel = new System.Windows.Forms.Label();
            detailLabel = new System.Windows.Forms.Label();
            endDatePicker = new System.Windows.Forms.DateTimePicker();
            runButton = new System.Windows.Forms.Button();
            resultTextBox = new System.Windows.Forms.TextBox();
            resultLabel = new System.Windows.Forms.Label();
            closeButton = new System.Windows.Forms.Button();
            statusLabel = new System.Windows.Forms.Label();
            saveLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // startDatePicker
            // 
            startDatePicker.Format = (System.Windows.Forms.DateTimePickerFormat)IntConstants.GetConstant(5416);
            startDatePicker.Location = new System.Drawing.Point(IntConstants.GetConstant(5420), IntConstants.GetConstant(5424));
            startDatePicker.Name = StringResources.GetString(16803);
            startDatePicker.Size = new System.Drawing.Size(IntConstants.GetConstant(5428), IntConstants.GetConstant(5432));
            startDatePicker.TabIndex = IntConstants.GetConstant(5436);
            startDatePicker.ValueChanged += new System.EventHandler(this.startDatePicker_ValueChanged);
            // 
            // messageLabel
            // 
            messageLabel.AutoSize = IntConstants.GetConstant(5440) != 0;
            messageLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(5444), IntConstants.GetConstant(5448));
            messageLabel.Name = StringResources.GetString(2162);
            messageLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(5452), IntConstants.GetConstant(5456));
            messageLabel.TabIndex = IntConstants.GetConstant(5460);
            messageLabel.Text = StringResources.GetString(16834);
            // 
            // detailLabel
            // 
            detailLabel.AutoSize = IntConstants.GetConstant(5464) != 0;
            detailLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(5468), IntConstants.GetConstant(5472));
            detailLabel.Name = StringResources.GetString(2448);
            detailLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(5476), IntConstants.GetConstant(5480));
            detailLabel.TabIndex = IntConstants.GetConstant(5484);
            detailLabel.Text = StringResources.GetString(16855);
            // 
            // endDatePicker
            // 
            endDatePicker.Format = (System.Windows.Forms.DateTimePickerFormat)IntConstants.GetConstant(5488);
            endDatePicker.Location = new System.Drawing.Point(IntConstants.GetConstant(5492), IntConstants.GetConstant(5496));
            endDatePicker.Name = StringResources.GetString(16872);
            endDatePicker.Size = new System.Drawing.Size(IntConstants.GetConstant(5500), IntConstants.GetConstant(5504));
            endDatePicker.TabIndex = IntConstants.GetConstant(5508);
            endDatePicker.ValueChanged += new System.EventHandler(this.endDatePicker_ValueChanged);
            // 
            // runButton
            // 
            runButton.Location = new System.Drawing.Point(IntConstants.GetConstant(5512), IntConstants.GetConstant(5516));
            runButton.Name = StringResources.GetString(16899);
            runButton.Size = new System.Drawing.Size(IntConstants.GetConstant(5520), IntConstants.GetConstant(5524));
            runButton.TabIndex = IntConstants.GetConstant(5528);
            runButton.Text = StringResources.GetString(5979);
            runButton.UseVisualStyleBackColor = IntConstants.GetConstant(5532) != 0;
            runButton.Click += new System.EventHandler(this.runButton_Click);
            // 
            // resultTextBox
            // 
            resultTextBox.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(5536);
            resultTextBox.BackColor = System.Drawing.SystemColors.Window;
            resultTextBox.Location = new System.Drawing.Point(IntConstants.GetConstant(5540), IntConstants.GetConstant(5544));
            resultTextBox.Multiline = IntConstants.GetConstant(5548) != 0;
            resultTextBox.Name = StringResources.GetString(16920);
            resultTextBox.ReadOnly = IntConstants.GetConstant(5552) != 0;
            resultTextBox.ScrollBars = (System.Windows.Forms.ScrollBars)IntConstants.GetConstant(5556);
            resultTextBox.Size = new System.Drawing.Size(IntConstants.GetConstant(5560), IntConstants.GetConstant(5564));
            resultTextBox.TabIndex = IntConstants.GetConstant(5568);
            // 
            // resultLabel
            // 
            resultLabel.AutoSize = IntConstants.GetConstant(5572) != 0;
            resultLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(5576), IntConstants.GetConstant(5580));
            resultLabel.Name = StringResources.GetString(2925);
            resultLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(5584), IntConstants.GetConstant(5588));
            resultLabel.TabIndex = IntConstants.GetConstant(5592);
            resultLabel.Text = StringResources.GetString(16947);
            // 
            // closeButton
            // 
            closeButton.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(5596);
            closeButton.DialogResult = (System.Windows.Forms.DialogResult)IntConstants.GetConstant(5600);
            closeButton.Location = new System.Drawing.Point(IntConstants.GetConstant(5604), IntConstants.GetConstant(5608));
            closeButton.Name = StringResources.GetString(14894);
            closeButton.Size = new System.Drawing.Size(IntConstants.GetConstant(5612), IntConstants.GetConstant(5616));
            closeButton.TabIndex = IntConstants.GetConstant(5620);
            closeButton.Text = StringResources.GetString(6441);
            closeButton.UseVisualStyleBackColor = IntConstants.GetConstant(5624) != 0;
            closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // statusLabel
            // 
            statusLabel.AutoSize = IntConstants.GetConstant(5628) != 0;
            statusLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(5632), IntConstants.GetConstant(5636));
            statusLabel.Name = StringResources.GetString(16960);
            statusLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(5640), IntConstants.GetConstant(5644));
            statusLabel.TabIndex = IntConstants.GetConstant(5648);
            statusLabel.Text = StringResources.GetString(16991);
            statusLabel.Visible = IntConstants.GetConstant(5652) != 0;
            // 
            // saveLinkLabel
            // 
            saveLinkLabel.AutoSize = IntConstants.GetConstant(5656) != 0;
            saveLinkLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(5660), IntConstants.GetConstant(5664));
            saveLinkLabel.Name = StringResources.GetString(17006);
            saveLinkLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(5668), IntConstants.GetConstant(5672));
            saveLinkLabel.TabIndex = IntConstants.GetConstant(5676);
            saveLinkLabel.TabStop = IntConstants.GetConstant(5680) != 0;
            saveLinkLabel.Text = StringResources.GetString(17023);
            saveLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.saveLinkLabel_LinkClicked);
            // 
            // ReportForm
            // 
            this.AcceptButton = closeButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.GetSingleConstant(5684), IntConstants.GetSingleConstant(5688));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.GetConstant(5692);
            this.CancelButton = closeButton;
            this.ClientSize = new System.Drawing.Size(IntConstants.GetConstant(5696), IntConstants.GetConstant(5700));
            this.Controls.Add(saveLinkLabel);
            this.Controls.Add(statusLabel);
            this.Controls.Add(closeButton);
            this.Controls.Add(resultLabel);
            this.Controls.Add(resultTextBox);
            this.Controls.Add(runButton);
            this.Controls.Add(detailLabel);
            this.Controls.Add(endDatePicker);
            this.Controls.Add(messageLabel);
            this.Controls.Add(startDatePicker);
            this.MaximizeBox = IntConstants.GetConstant(5704) != 0;
            this.Name = StringResources.GetString(17032);
            this.StartPosition = (System.Windows.Forms.FormStartPosition)IntConstants.GetConstant(5708);
            this.Text = StringResources.GetString(17065);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReportForm_FormClosing);
            this.Load += new System.EventHandler(this.ReportForm_Load);
            this.ResumeLayout(IntConstants.GetConstant(5712) != 0);
            this.PerformLayout();
        }
        private System.Windows.Forms.DateTimePicker startDatePicker;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Label detailLabel;
        private System.Windows.Forms.DateTimePicker endDatePicker;
        private System.Windows.Forms.Button runButton;
        private System.Windows.Forms.TextBox resultTextBox;
        private System.Windows.Forms.Label resultLabel;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.LinkLabel saveLinkLabel;
    }
}
