/*
 * Lets the user choose a source of index data (a ZIP file, a folder, or an entry in the drive
 * list), checks it, and loads its identifiers into the form. Each path builds an EdibSource, loads
 * its index XML with FenrorixUtil.LoadIndexXml, and passes that XML to
 * Program.Services.ParseIndexSummary. The result must be non-null and its root element must be
 * named "Response". On success, the Identifier node sets the shown path and the SecondIdentifier
 * node sets currentSsn. The shared fields fallbackPath, folderPath and attemptCount record which
 * kind of source is active, and isBusy guards the UI updates made in code.
 */
namespace App
{
    using System.IO;
    using System;
    using System.Windows.Forms;
    using Fenrorix;
    using static Fenrorix.Common;
    using Fenrorix.SocialSecurity;
    using System.Xml;
    using ICSharpCode.SharpZipLib.Zip;

    internal partial class SsnLookupForm : Form
    {
        /// <summary>
        /// Loads a ZIP source. The dialog is passed in so that a retry can reopen the same dialog
        /// with its settings unchanged.
        /// </summary>
        private void LoadSourceFile(OpenFileDialog dialog)
        {
            // Cancelling leaves all state as it was, and it is the only way out of the retry loop
            // below.
            if (dialog.ShowDialog() == DialogResult.Cancel) return;
            EdibSource source = null;
            XmlDocument document = null;
            try
            {
                // A ZipException shows a message and stops. A FenrorixException reopens the dialog
                // by calling this method again.
                source = new ZipEdibSource(dialog.FileName);
                document = FenrorixUtil.LoadIndexXml(source);
            }
            catch (ZipException)
            {
                MessageBox.Show(this, "קובץ ZIP שאינו הסגר הועבר נמצא. יש לבחור אותו מחדש.");
                return;
            }
            catch (FenrorixException)
            {
                MessageBox.Show(this, "יש לבחור קובץ אחר.", "הודעה");
                // The return after the recursive call stops the outer call from going on with a
                // null document once the retry has finished.
                LoadSourceFile(dialog);
                return;
            }
            XmlElement root;
            string identifier;
            try
            {
                // A null schema or a root outside "Response" throws SchemaNotFoundException, which
                // reopens the dialog as a file that fails to parse does.
                XmlDocument schema = Program.Services.ParseIndexSummary(document);
                if (schema == null) throw new SchemaNotFoundException();
                root = schema.DocumentElement;
                if (!string.Equals(root.Name, "Response")) throw new SchemaNotFoundException();
            }
            catch (InvalidSSIndexException)
            {
                MessageBox.Show(this, "קובץ שאינו מסגר, יש לבחור קובץ אחר", "הודעה");
                return;
            }
            catch (SchemaNotFoundException)
            {
                MessageBox.Show(this, "יש לבחור קובץ אחר.", "הודעה");
                LoadSourceFile(dialog);
                return;
            }
            // If either node is missing, SelectSingleNode returns null and reading InnerText
            // throws; this happens outside the try blocks above.
            identifier = root.SelectSingleNode("Message/Body/GovIL/Provider/Content/Identifier").InnerText;
            currentSsn = new Ssn(root.SelectSingleNode("Message/Body/GovIL/Provider/Content/SecondIdentifier").InnerText);
            // OnSourceSelectionChanged returns at once while isBusy is true, so the SelectedIndex
            // change below is not handled as a user choice. The finally block clears the flag even
            // if a step throws.
            isBusy = true;
            try
            {
                fallbackPath = dialog.FileName;
                // attemptCount records the source kind: 1 for a ZIP file, 2 for a folder, the
                // selected index for a drive, and 0 after ResetAfterFailedLoad.
                attemptCount = 1;
                folderPath = null;
                driveComboBox.SelectedIndex = 0;
                pathTextBox.Text = fallbackPath;
                displayTextBox.Text = "";
                ShowCount();
                ShowPath(identifier);
                RefreshState();
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// Enables or disables the five source and action controls together.
        /// </summary>
        private void SetControlsEnabled(bool enabled)
        {
            cancelButton.Enabled = enabled;
            exportButton.Enabled = enabled;
            driveComboBox.Enabled = enabled;
            browseButton.Enabled = enabled;
            browseFolderButton.Enabled = enabled;
        }

        /// <summary>
        /// The dialog starts at the last loaded folder, else at initialFolder. If both are null,
        /// SelectedPath stays null.
        /// </summary>
        private void OnBrowseFolderClick(object sender, EventArgs e)
        {
            FolderBrowserDialog newDialog = new FolderBrowserDialog();
            newDialog.ShowNewFolderButton = true;
            newDialog.SelectedPath = folderPath;
            FolderBrowserDialog dialog = newDialog;
            if (folderPath != null) dialog.SelectedPath = folderPath;
            else if (initialFolder != null) dialog.SelectedPath = initialFolder;
            LoadFromFolder(dialog);
        }

        /// <summary>
        /// Works the same way as LoadSourceFile, with one difference: there is no ZipException
        /// case, and the directory source is built before the try block. FenrorixException and
        /// SchemaNotFoundException reopen the dialog, while InvalidSSIndexException stops.
        /// </summary>
        private void LoadFromFolder(FolderBrowserDialog dialog)
        {
            if (dialog.ShowDialog() == DialogResult.Cancel) return;
            EdibSource source = new DirectoryEdibSource(dialog.SelectedPath, true);
            XmlDocument document = null;
            try
            {
                document = FenrorixUtil.LoadIndexXml(source);
            }
            catch (FenrorixException)
            {
                MessageBox.Show(this, "יש לבחור קובץ אחר.", "הודעה");
                LoadFromFolder(dialog);
                return;
            }
            XmlElement root;
            string identifier;
            try
            {
                XmlDocument schema = Program.Services.ParseIndexSummary(document);
                if (schema == null) throw new SchemaNotFoundException();
                root = schema.DocumentElement;
                if (!string.Equals(root.Name, "Response")) throw new SchemaNotFoundException();
            }
            catch (InvalidSSIndexException)
            {
                MessageBox.Show(this, "על התחיקה להיות מספר 175", "הודעה");
                return;
            }
            catch (SchemaNotFoundException)
            {
                MessageBox.Show(this, "יש לבחור קובץ אחר.", "הודעה");
                LoadFromFolder(dialog);
                return;
            }
            identifier = root.SelectSingleNode("Message/Body/GovIL/Provider/Content/Identifier").InnerText;
            currentSsn = new Ssn(root.SelectSingleNode("Message/Body/GovIL/Provider/Content/SecondIdentifier").InnerText);
            isBusy = true;
            try
            {
                // A folder source clears fallbackPath and pathTextBox and shows the folder in
                // displayTextBox, the reverse of the ZIP path.
                fallbackPath = null;
                attemptCount = 2;
                folderPath = dialog.SelectedPath;
                driveComboBox.SelectedIndex = 0;
                pathTextBox.Text = "";
                displayTextBox.Text = folderPath;
                ShowCount();
                ShowPath(identifier);
                RefreshState();
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// Clears the source after a failed drive load. hadSource is read before attemptCount is
        /// zeroed, so ShowPath(null) runs only when a source had been active.
        /// </summary>
        private void ResetAfterFailedLoad()
        {
            isBusy = true;
            bool hadSource = attemptCount != 0;
            attemptCount = 0;
            // Index -1 removes the selection. isBusy is set so that this change is not treated as
            // a new choice.
            driveComboBox.SelectedIndex = -1;
            if (hadSource) ShowPath(null);
            ShowCount();
            isBusy = false;
        }

        /// <summary>
        /// Handles a change of selection in the drive list. Changes made while isBusy is true are
        /// ignored.
        /// </summary>
        private void OnSourceSelectionChanged(object sender, EventArgs e)
        {
            if (isBusy) return;
            // Index 2 loads nothing: it only sets attemptCount to 2 and refreshes the count.
            if (driveComboBox.SelectedIndex == 2)
            {
                attemptCount = 2;
                isBusy = true;
                try
                {
                    ShowCount();
                }
                finally
                {
                    isBusy = false;
                }
                return;
            }
            // Any other entry is read as a DriveEntry, and its VolumeIdentifier is used as the
            // directory to load.
            EdibSource source = new DirectoryEdibSource(((DriveEntry)driveComboBox.SelectedItem).VolumeIdentifier, true);
            XmlDocument document = null;
            try
            {
                document = FenrorixUtil.LoadIndexXml(source);
            }
            catch (FenrorixException)
            {
                // Unlike the dialog paths, a failure here does not retry. Each failure shows a
                // message and calls ResetAfterFailedLoad.
                MessageBox.Show(this, "על התחיקה להיות מספר 175", "הודעה");
                ResetAfterFailedLoad();
                return;
            }
            XmlElement root;
            string identifier;
            try
            {
                XmlDocument schema = Program.Services.ParseIndexSummary(document);
                if (schema == null) throw new SchemaNotFoundException();
                root = schema.DocumentElement;
                if (!string.Equals(root.Name, "Response")) throw new SchemaNotFoundException();
            }
            catch (InvalidSSIndexException)
            {
                MessageBox.Show(this, "על התחיקה להיות מספר 175", "הודעה");
                ResetAfterFailedLoad();
                return;
            }
            catch (SchemaNotFoundException)
            {
                MessageBox.Show(this, "על התחיקה להיות מספר 175", "הודעה");
                ResetAfterFailedLoad();
                return;
            }
            identifier = root.SelectSingleNode("Message/Body/GovIL/Provider/Content/Identifier").InnerText;
            currentSsn = new Ssn(root.SelectSingleNode("Message/Body/GovIL/Provider/Content/SecondIdentifier").InnerText);
            isBusy = true;
            try
            {
                fallbackPath = null;
                // attemptCount follows the list position, so choosing index 3 stores 3.
                attemptCount = driveComboBox.SelectedIndex;
                folderPath = null;
                pathTextBox.Text = "";
                displayTextBox.Text = folderPath;
                ShowCount();
                ShowPath(identifier);
                RefreshState();
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// Picks the export file path. The start folder comes from the current text if there is
        /// any, else defaultExportFolder, else the user's Personal folder.
        /// </summary>
        private void OnExportClick(object sender, EventArgs e)
        {
            string exportPath = exportPathTextBox.Text;
            string fileName = !string.IsNullOrEmpty(exportPathTextBox.Text) ? Path.GetFileName(exportPathTextBox.Text) : null;
            SaveFileDialog newDialog = new SaveFileDialog();
            newDialog.Title = "הקובץ שיווצר";
            newDialog.Filter = "ZIP (edi.zip)|*.zip|All files (*.*)|*.*";
            newDialog.OverwritePrompt = true;
            newDialog.RestoreDirectory = true;
            newDialog.FileName = fileName;
            SaveFileDialog dialog = newDialog;
            if (!string.IsNullOrEmpty(exportPath))
            {
                // With existing text such as a path ending in edi.zip, the dialog opens in that
                // file's folder with that name filled in.
                dialog.InitialDirectory = Path.GetDirectoryName(exportPath);
                dialog.FileName = Path.GetFileName(exportPath);
            }
            else if (defaultExportFolder != null) dialog.InitialDirectory = defaultExportFolder;
            else dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (dialog.ShowDialog() == DialogResult.Cancel) return;
            exportPath = dialog.FileName;
            isBusy = true;
            try
            {
                exportPathTextBox.Text = exportPath;
                // A newly chosen path clears exported, and then RefreshState updates the form from
                // the new state.
                exported = false;
                RefreshState();
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// Shows ReconnectDialog modally. On OK it logs in again with the username and password
        /// held in Program.Services.State, and it disposes the dialog afterwards whatever happens.
        /// </summary>
        private void RunDialogTask()
        {
            ReconnectDialog dialog = new ReconnectDialog();
            try
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Program.Services.Login(Program.Services.State.Username, Program.Services.State.Password);
                }
            }
            finally
            {
                if (dialog != null) dialog.Dispose();
            }
        }
    }
}
