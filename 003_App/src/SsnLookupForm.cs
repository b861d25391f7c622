/*
 * Runs a Windows Forms dialog that first checks the service state and, if it is authenticated,
 * starts an asynchronous version check whose result is handled by a callback context. Separately,
 * it locates a stored index source and reads an identity record from it. The source is picked from
 * registry settings in a fixed order: an existing archive file, then an existing folder, then a
 * CD-ROM drive whose display name matches the saved one. The loaded XML is summarized and rejected
 * when a root attribute matches a given resource string. Otherwise it supplies a path and an Ssn
 * value for the form. ClearInputs keeps the path fields, text boxes and drive selection in step
 * whenever loading fails.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Xml;
using Fenrorix;
using Fenrorix.SocialSecurity;
using Fenrorix.Util;

namespace App
{
    internal partial class SsnLookupForm : Form
    {
        /// <summary>
        /// Overwritten in LookupSocialSecurity, first from the constant table and then with the
        /// combo-box index of a matched saved drive.
        /// </summary>
        int attemptCount;

		/// <summary>
		/// Archive path read from settings and shown in pathTextBox. It is set to null once the
		/// file no longer exists, and it also seeds the browse dialog.
		/// </summary>
		string fallbackPath;
		/// <summary>
		/// Folder path read from settings and shown in displayTextBox. It is dropped when the
		/// directory no longer exists.
		/// </summary>
		string folderPath;
		bool exported;
		string defaultExportFolder;
		string initialFolder;
		string savedFilePath;

		SSDocumentIndex documentIndex;
		string pendingValue;
		/// <summary>
		/// Replaced under a lock on the form instance once an index document has loaded.
		/// </summary>
		Ref<bool> busyFlag;

		bool isBusy;
		bool canReopen;

		Ssn currentSsn;

		IContainer components;

		Button browseFolderButton;
		GroupBox identityGroup;
		Button cancelButton;
		Label ssnLabel;
		TextBox pathTextBox;
		GroupBox documentGroup;
		Label nameLabel;
		Button browseButton;
		Label numberLabel;
		TextBox exportPathTextBox;
		StatusStrip mainStatusStrip;
		ToolStripStatusLabel statusText;
		ToolStripStatusLabel timeStatus;
		ToolStripStatusLabel detailStatus;
		Label fileLabel;
		TextBox displayTextBox;
		Label pathLabel;
		Button exportButton;
		ComboBox driveComboBox;
		LinkLabel helpLink;
		GroupBox linksGroup;
		LinkLabel privacyLink;
		LinkLabel contactLink;
		StatusStrip linkStatusStrip;
		ToolStripStatusLabel linkStatus;
		ToolStripStatusLabel lastStatus;

		/// <summary>
		/// Field defaults come from the constant table and are assigned before InitializeComponent
		/// builds the controls.
		/// </summary>
		public SsnLookupForm() {
			attemptCount = ConstantTable.GetConstant(10216);
            fallbackPath = null;
            folderPath = null;
            exported = ConstantTable.GetConstant(10220) != 0;
            documentIndex = null;
            busyFlag = null;
            isBusy = ConstantTable.GetConstant(10224) != 0;
            canReopen = ConstantTable.GetConstant(10228) != 0;
            components = null;
            this.InitializeComponent();
		}

		void OnFormLoad(object sender, EventArgs e) {
			Program.ShowForm(this);
			mainStatusStrip.Renderer = new ToolStripBorderRenderer();
			SetFormIcon.Invoke(this, ResourcesApplicationIcon.Invoke());
			detailStatus.Text = "";
			statusText.Text = ResourceStrings.Get(25731);
			new StatusBarPresenter(linkStatusStrip);
			
			// Without an authenticated state, the form shows a message and closes itself instead
			// of requesting the document.
			if(FenrorixStateIsAuthenticated.Call(FenrorixServicesState.Call(Program.Services))){
				RequestDocument();
			} else {
				MessageBox.Show(this, ResourceStrings.Get(25790));
				SsnLookupFormClose.Invoke(this);
			}
		}

		void RequestDocument() {
			LoadCallbackContext context = new LoadCallbackContext();
			context.Owner = this;

			SetControlsEnabled(ConstantTable.GetConstant(8752) != 0);
			helpLink.Enabled = ConstantTable.GetConstant(8756) != 0;

			// The task is stored on the context, so OnDocumentLoaded receives its XmlDocument.
			// Synchronize is attached before the completion callback.
			context.DocumentTask = FenrorixServicesCheckVersion.Call(Program.Services, ObjectToString.Call(BuildInfo.AssemblyVersion));
			TaskOfXmlDocumentSynchronize.Invoke(context.DocumentTask, this);
			TaskOfXmlDocumentOnCompleted.Invoke(context.DocumentTask, new Callback<XmlDocument>(context.OnDocumentLoaded));
		}

		void LookupSocialSecurity(){
			EdibSource edibSource = null;
			XmlDocument xmlDocument = null;
			Fenrorix.Event.Task<int> task = FenrorixServicesUpdateConversionUsageNow.Call(Program.Services);

			isBusy = ConstantTable.GetConstant(8760) != 0;
			try {
				detailStatus.Text = "";
				statusText.Text = ResourceStrings.Get(25819);
				// Only CD-ROM drives are listed. The list is filled before the saved drive name is
				// matched, so a matched item's position is its combo-box index.
				DriveInfo[] drives = DriveInfo.GetDrives();
				int i;
				DriveInfo driveInfo;
				for(i = 0; i < drives.Length; i++) {
					driveInfo = drives[i];
					if(driveInfo.DriveType == DriveType.CDRom) {
						driveComboBox.Items.Add(new DriveEntry(driveInfo));
					}
				}

				using(RegistrySettings appSettings = RegistrySettingsCreateWithFenrorixKey.Invoke()) {
					defaultExportFolder = NullIfEmpty(RegistrySettingsGetString.Invoke(appSettings, ResourceStrings.Get(25828)));
					fallbackPath        = NullIfEmpty(RegistrySettingsGetString.Invoke(appSettings, ResourceStrings.Get(25859)));
					folderPath          = NullIfEmpty(RegistrySettingsGetString.Invoke(appSettings, ResourceStrings.Get(25882)));
					string driveName    = NullIfEmpty(RegistrySettingsGetString.Invoke(appSettings, ResourceStrings.Get(25911)));
					savedFilePath       = NullIfEmpty(RegistrySettingsGetString.Invoke(appSettings, ResourceStrings.Get(25938)));
					initialFolder       = NullIfEmpty(RegistrySettingsGetString.Invoke(appSettings, ResourceStrings.Get(25961)));
					driveComboBox.SelectedIndex = ConstantTable.GetConstant(8776);
					attemptCount = ConstantTable.GetConstant(8780);
					// Stale paths are discarded so the chain below falls through to the next
					// option. For example, a deleted archive leaves fallbackPath null, and the
					// folder is tried next.
					if(fallbackPath != null && !File.Exists(fallbackPath)) fallbackPath = null;
					if(folderPath != null && !Directory.Exists(folderPath)) folderPath = null;
					if(fallbackPath != null) {
						pathTextBox.Text = fallbackPath;
						edibSource = NewZipEdibSource.Invoke(fallbackPath);
					} else if(folderPath != null) {
						displayTextBox.Text = folderPath;
						edibSource = NewDirectoryEdibSource.Invoke(folderPath, ConstantTable.GetConstant(8800) != 0);
					} else if(driveName != null) {
						// Linear search by exact, case-sensitive DisplayName. The first match wins
						// and sets both attemptCount and the selection.
						for(int index = 0; index < driveComboBox.Items.Count; index++) {
							DriveEntry entry = (DriveEntry)driveComboBox.Items[index];
							if(string.Equals(driveName, entry.DisplayName)) {
								attemptCount = index;
								driveComboBox.SelectedIndex = index;
								edibSource = NewDirectoryEdibSource.Invoke(entry.VolumeIdentifier, ConstantTable.GetConstant(8808) != 0);
								break;
							}
						}
					}

					// A failure while reading the index resets the inputs and returns early; the
					// outer finally still resets isBusy.
					try {
						if(edibSource != null) xmlDocument = FenrorixUtilLoadIndexXml.Invoke(edibSource);
					} catch {
						ClearInputs();
						SetControlsEnabled(ConstantTable.GetConstant(8816) != 0);
						canReopen = ConstantTable.GetConstant(8820) != 0;
						return;
					}
					ShowCount();
				}
			} finally {
				isBusy = ConstantTable.GetConstant(8824) != 0;
			}

			// The document is null only when no source was chosen, because load failures have
			// already returned. In that case only the controls and canReopen are updated.
			if(xmlDocument != null) {
				XmlElement root;
				lock(this) {
					busyFlag = NewRefOfBool.Invoke(ConstantTable.GetConstant(8832) != 0);
				}

				try {
					XmlDocument people = ProgramServicesParseIndexSummary.Invoke(xmlDocument);
					root = people.DocumentElement;
					// Throwing inside the try sends a rejected index through the same cleanup as a
					// summary parse that throws InvalidSSIndexException. Other exception types are
					// not caught here.
					if(string.Equals(root.GetAttribute(ResourceStrings.Get(950)), ResourceStrings.Get(971))) throw NewInvalidSSIndexException.Invoke();
				} catch(InvalidSSIndexException) {
					ClearInputs();
					SetControlsEnabled(ConstantTable.GetConstant(8836) != 0);
					canReopen = ConstantTable.GetConstant(8840) != 0;
					return;
				}

				isBusy = ConstantTable.GetConstant(8844) != 0;
				try {
					try {
						// A missing attribute makes Attributes[...] null and throws here, as would
						// the Ssn constructor throwing. Either case only clears the inputs, and
						// the method still shows the referral buttons.
						string path = root.Attributes[ResourceStrings.Get(25990)].Value;
						currentSsn = new Ssn(root.Attributes[ResourceStrings.Get(927)].Value);
						ShowPath(path);
					} catch {
						ClearInputs();
					}
				} finally {
					isBusy = ConstantTable.GetConstant(8848) != 0;
				}
				ShowReferralFormButtons();
				SetControlsEnabled(ConstantTable.GetConstant(8852) != 0);
				canReopen = ConstantTable.GetConstant(8856) != 0;
			} else {
				SetControlsEnabled(ConstantTable.GetConstant(8860) != 0);
				canReopen = ConstantTable.GetConstant(8864) != 0;
			}
		}

		void ClearInputs() {
			pathTextBox.Text = "";
			fallbackPath = null;
			displayTextBox.Text = "";
			folderPath = null;
			driveComboBox.SelectedIndex = ConstantTable.GetConstant(8868);
		}

		/// <summary>
		/// string.Equals(null, "") is false, so null passes through unchanged: "" gives null, null
		/// gives null, and any other text is returned as is.
		/// </summary>
		string NullIfEmpty(string value) {
			return string.Equals(value, "") ? null : value;
		}

		void OnBrowseClick(object sender, EventArgs e) {
			OpenFileDialog dialog = new OpenFileDialog();
			SetOpenFileDialogCheckFileExists.Call(dialog, ConstantTable.GetConstant(8872) != 0);
			SetOpenFileDialogTitle.Call(dialog, ResourceStrings.Get(26015));
			SetFileDialogFilter.Invoke(dialog, ResourceStrings.Get(26046));
			SetOpenFileDialogRestoreDirectory.Call(dialog, ConstantTable.GetConstant(8876) != 0);
			// Set to the full archive path first, then replaced below by the file name alone, with
			// the directory split out. When neither path is known, it stays null.
			dialog.FileName = fallbackPath;

			if(fallbackPath != null) {
				dialog.FileName = Path.GetFileName(fallbackPath);
				dialog.InitialDirectory = Path.GetDirectoryName(fallbackPath);
			} else if(savedFilePath != null) {
				dialog.InitialDirectory = Path.GetDirectoryName(savedFilePath);
				dialog.FileName = Path.GetFileName(savedFilePath);
			}
			// The configured dialog is passed on to LoadSourceFile; it is not shown in this
			// method.
			LoadSourceFile(dialog);
		}
	}
}
