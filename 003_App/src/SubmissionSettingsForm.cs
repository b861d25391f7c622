/*
 * Loads the stored advanced submission settings into the dialog's controls when it opens, then
 * keeps dependent controls and preview labels in step as the user edits. The load handler sets a
 * shared flag from the settings, and that flag decides whether the PDF filename box is editable
 * and whether its preview label is refreshed. Reset links write a default value back and rerun the
 * matching refresh handler.
 */
using System;
using System.Windows.Forms;
using Fenrorix;
using Fenrorix.SocialSecurity;

namespace App
{
    public partial class SubmissionSettingsForm : Form
    {
        private void AutomationSettings_Load(object sender, EventArgs e)
        {
            AdvancedSsnSubmissionSettings settings = FenrorixSettings.AdvancedSsnSubmissionSettings;

            // A non-null directory puts the form in command-line mode: the filename box shows
            // fixed text, is disabled below, and its preview is left as is.
            pdfFilenameForSsnCommandLine = (settings.ExternalSoftwareAutoconvertPdfDirectory != null);

            textBoxPdfFilename.Text = (pdfFilenameForSsnCommandLine) ? @"PDF signed by signature pad." : settings.PdfSavePattern;

            // short.MaxValue serves as "no limit", so the box is ticked only for a smaller count.
            checkBoxLimitSsnSubmissionErrors.Checked = (settings.AllowedSubmissionErrorCount < short.MaxValue);
            // Clamped because the spinner's Maximum is 999 and a larger Value would throw; a
            // stored 32767 shows as 999.
            numericUpDownSsnSubmissionMax.Value = Math.Min(settings.AllowedSubmissionErrorCount, 999);

            checkBoxSsnSubmissionReport.Checked = ( settings.SsnSubmissionReportTextFile != null );
            this.textBoxSsnSubmissionReportFileExample.Text = (settings.SsnSubmissionReportTextFile == null) ? @"C:\Fenrorix_Converter\AutoConvertSsnSubmissionReport_Jan.txt" : settings.SsnSubmissionReportTextFile;

            checkBoxDisplayConversionProgressPopup.Checked = settings.DisplayConversionProgressPopup;

            this.textBoxPdfFilename.Enabled = (pdfFilenameForSsnCommandLine == false);
            checkBoxUpdateOuptutPdfSignerLog.Checked = settings.OutputPdfUpdateLog;

            // Refresh toggleable series of checkboxes and related controls.
            this.checkBoxLimitSsnSubmissionErrors_CheckedChanged(null, null);
            // The handlers ignore sender and args, so nulls are enough to bring the labels in line
            // with the loaded values.
            this.textBoxSsnSubmissionReportFileExample_TextChanged(null, null);
            this.textBoxPdfFilename_TextChanged(null, null);
        }

        private void checkBoxLimitSsnSubmissionErrors_CheckedChanged(object sender, EventArgs e)
        {
            bool isChecked = checkBoxLimitSsnSubmissionErrors.Checked;

            // The error limit gates the spinner and both report controls together.
            this.numericUpDownSsnSubmissionMax.Enabled = isChecked;
            this.checkBoxSsnSubmissionReport.Enabled = isChecked;
            this.textBoxSsnSubmissionReportFileExample.Enabled = isChecked;
        }

        private void textBoxSsnSubmissionReportFileExample_TextChanged(object sender, EventArgs e)
        {
            // Environment variables are expanded in the preview, so a path such as %TEMP%\r.txt is
            // shown fully resolved.
            this.labelSsnSubmissionReportFileExample.Text = "Progress report file:" + Environment.ExpandEnvironmentVariables(this.textBoxSsnSubmissionReportFileExample.Text);
        }

        private void buttonSaveSettings_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void textBoxPdfFilename_TextChanged(object sender, EventArgs e)
        {
            if (pdfFilenameForSsnCommandLine)
            {
            }
            else
            {
                this.labelPdfFilenameExample.Text = "Progress report file:" + BuildPdfFilenameExample();
            }
        }

        private string BuildPdfFilenameExample()
        {
            // The typed filename is the last format argument, so the preview follows every edit.
            return string.Format(StringResources.GetString(1949), new Ssn(StringResources.GetString(1972)), StringResources.GetString(1995), textBoxPdfFilename.Text) + StringResources.GetString(2014);
        }

        private void labelAutoSetPdfFilename_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            textBoxPdfFilename.Text = @"signature.pdf";

            // TextChanged does not fire when the text already equals the default, so the refresh
            // is called directly.
            textBoxPdfFilename_TextChanged(null, null);
        }


        private void labelSsnSubmissionReportFinishHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.textBoxSsnSubmissionReportFileExample.Text = @"C:\Fenrorix_Converter\AutoConvertSsnSubmissionReport_Jan.txt";

            textBoxSsnSubmissionReportFileExample_TextChanged(null, null);
        }
    }
}
