/*
 * Wizard page that collects a new user's name, contact and login fields, checks them when Next is
 * pressed, and copies them into the shared AppSettings model. ValidateInputs stops at the first
 * empty or mismatched field, shows a message box and moves focus to that field. OnWizardNext calls
 * SaveFields and lets the wizard advance only when ValidateInputs returns true. The nested
 * CreateUserOperation reads those saved settings on a background thread, passes them to
 * Program.Services.RegisterUser, and keeps any exception in its Failure field. OnSetActive can
 * show that failure when the page is shown again, and then drops the operation.
 */
using Fenrorix;
using Fenrorix.FenrorixBusinessServices;
using Fenrorix.Event;
using Fenrorix.Ui;
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Wizard.UI;

namespace App {
	public class UserCreationPage : InternalWizardPage {
		/// <summary>
		/// Wraps errorProvider; ValidateInputs takes its final result from this tracker's Count.
		/// </summary>
		private ErrorTracker errorTracker;
		/// <summary>
		/// Shared settings object that SaveFields writes into and CreateUserOperation later reads
		/// from.
		/// </summary>
		private readonly AppSettings model;
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.TextBox setting03TextBox;
		private System.Windows.Forms.TextBox setting04TextBox;
		private System.Windows.Forms.Label detailLabel;
		private System.Windows.Forms.TextBox setting05TextBox;
		private System.Windows.Forms.Label setting05Label;
		private System.Windows.Forms.TextBox setting07TextBox;
		private System.Windows.Forms.Label setting07Label;
		private System.Windows.Forms.TextBox setting08TextBox;
		private System.Windows.Forms.Label setting08Label;
		private System.Windows.Forms.TextBox setting11TextBox;
		private System.Windows.Forms.Label setting11Label;
		private System.Windows.Forms.TextBox setting12TextBox;
		private System.Windows.Forms.Label setting12Label;
		private System.Windows.Forms.TextBox passwordTextBox;
		private System.Windows.Forms.Label passwordLabel;
		private System.Windows.Forms.TextBox confirmPasswordTextBox;
		private System.Windows.Forms.Label confirmPasswordLabel;
		private System.Windows.Forms.GroupBox credentialsGroupBox;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.TextBox loginTextBox;
		private System.Windows.Forms.Label loginLabel;
		private System.Windows.Forms.TextBox setting09TextBox;
		private System.Windows.Forms.Label setting09Label;
		private System.Windows.Forms.TextBox setting10TextBox;
		/// <summary>
		/// Holds the last user-creation operation so OnSetActive can report its Failure; cleared
		/// every time the page becomes active.
		/// </summary>
		private UserCreationPage.CreateUserOperation createOperation = null;

		/// <summary>
		/// Owns errorProvider, which InitializeComponent creates with this container, so Dispose
		/// releases it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public UserCreationPage(AppSettings settings) {

			model = settings;
			// Must run before the next line, because errorProvider is only created inside
			// InitializeComponent and would otherwise be handed to ErrorTracker as null.
			InitializeComponent();
			errorTracker = new ErrorTracker(errorProvider);
		}

		public AppSettings Model {

			get {
				return model;
			}

		}

		/// <summary>
		/// Validation must pass before SaveFields, so the model never receives input that was
		/// rejected; on failure the event is cancelled or not according to a looked-up constant,
		/// and the page is not saved.
		/// </summary>
		public override void OnWizardNext(WizardPageEventArgs e) {
			bool valid = ValidateInputs();
			if (valid) {
				SaveFields();
				base.OnWizardNext(e);
			} else {
				e.Cancel = IntConstants.GetConstant(19092) != 0;
			}
		}

		public override void OnSetActive(System.ComponentModel.CancelEventArgs e) {
			base.OnSetActive(e);
			SetWizardButtons((Wizard.UI.WizardButtons) IntConstants.GetConstant(19096));
			// With an operation present, the message box is shown only when its Failure is set;
			// with none, the branch taken depends on a looked-up constant.
			if ((createOperation == null ? IntConstants.GetConstant(19100) : (createOperation.Failure != null ? 1 : 0)) != 0) {
				System.Windows.Forms.DialogResult result = MessageBox.Show(ParentForm, createOperation.Failure.Message);
			}
			// Reset after the check so a failure is reported only once per operation.
			createOperation = null;
		}

		/// <summary>
		/// The login field is stored as Setting06 and the password as Setting02; the confirmation
		/// box is only compared in ValidateInputs and never saved.
		/// </summary>
		private void SaveFields() {
			this.Model.Setting03 = setting03TextBox.Text;
			this.Model.Setting04 = setting04TextBox.Text;
			this.Model.Setting05 = setting05TextBox.Text;
			this.Model.Setting06 = loginTextBox.Text;
			this.Model.Setting07 = setting07TextBox.Text;
			this.Model.Setting08 = setting08TextBox.Text;
			this.Model.Setting09 = setting09TextBox.Text;
			this.Model.Setting10 = setting10TextBox.Text;
			this.Model.Setting11 = setting11TextBox.Text;
			this.Model.Setting12 = setting12TextBox.Text;
			this.Model.Setting02 = passwordTextBox.Text;
		}

		/// <summary>
		/// Focuses a control only when it has no more children than a looked-up threshold;
		/// otherwise it loops over its children and, for each child that itself has children,
		/// recurses into those grandchildren, so the recursion moves down two levels per call.
		/// </summary>
		public void ApplyToControlTree(System.Windows.Forms.Control control) {
			if (control.Controls.Count > IntConstants.GetConstant(19104)) {
				int i = IntConstants.GetConstant(19108);
				System.Windows.Forms.Control child;
				int j;
				for (; i < control.Controls.Count; i += IntConstants.GetConstant(19124)) {
					child = control.Controls[i];
					if (child.Controls.Count > IntConstants.GetConstant(19112)) {
						j = IntConstants.GetConstant(19116);
						for (; j < child.Controls.Count; j += IntConstants.GetConstant(19120)) {
							ApplyToControlTree(child.Controls[j]);
						}
					}
				}
			} else {
				control.Focus();
			}
		}

		/// <summary>
		/// Checks run in a fixed order and return at the first problem, so the user sees one
		/// message and one focused field at a time.
		/// </summary>
		public bool ValidateInputs() {
			bool valid = Validate();
			// Text fields are trimmed, so a value made only of spaces counts as empty.
			if (setting03TextBox.Text.Trim() == "") {
				System.Windows.Forms.DialogResult result = MessageBox.Show(this, StringResources.GetString(55649), StringResources.GetString(1597), (System.Windows.Forms.MessageBoxButtons) IntConstants.GetConstant(19128), (System.Windows.Forms.MessageBoxIcon) IntConstants.GetConstant(19132));
				bool focused = setting03TextBox.Focus();
				return IntConstants.GetConstant(19136) != 0;
			}
			if (setting04TextBox.Text.Trim() == "") {
				System.Windows.Forms.DialogResult result = MessageBox.Show(this, StringResources.GetString(55708), StringResources.GetString(1597), (System.Windows.Forms.MessageBoxButtons) IntConstants.GetConstant(19140), (System.Windows.Forms.MessageBoxIcon) IntConstants.GetConstant(19144));
				bool focused = setting04TextBox.Focus();
				return IntConstants.GetConstant(19148) != 0;
			}
			string login = loginTextBox.Text.Trim();
			if (login == "") {
				System.Windows.Forms.DialogResult result = MessageBox.Show(this, StringResources.GetString(55765), StringResources.GetString(1597), (System.Windows.Forms.MessageBoxButtons) IntConstants.GetConstant(19152), (System.Windows.Forms.MessageBoxIcon) IntConstants.GetConstant(19156));
				bool focused = loginTextBox.Focus();
				return IntConstants.GetConstant(19160) != 0;
			}
			// Finds the separator given by a string resource in the trimmed login; a login is
			// rejected when the separator is missing or too near the start, or when its index
			// reaches a position counted back from the end of the login.
			int separatorIndex = login.IndexOf(StringResources.GetString(55830));
			if ((separatorIndex <= IntConstants.GetConstant(19164) ? IntConstants.GetConstant(19172) : (separatorIndex == login.Length - IntConstants.GetConstant(19168) ? 1 : 0)) != 0) {
				MessageBox.Show(this, StringResources.GetString(55833), StringResources.GetString(1597), (System.Windows.Forms.MessageBoxButtons) IntConstants.GetConstant(19176), (System.Windows.Forms.MessageBoxIcon) IntConstants.GetConstant(19180));
				loginTextBox.Focus();
				return IntConstants.GetConstant(19184) != 0;
			}
			if (setting07TextBox.Text.Trim() == "") {
				MessageBox.Show(this, StringResources.GetString(53839), StringResources.GetString(1597), (System.Windows.Forms.MessageBoxButtons) IntConstants.GetConstant(19188), (System.Windows.Forms.MessageBoxIcon) IntConstants.GetConstant(19192));
				bool focused = setting07TextBox.Focus();
				return IntConstants.GetConstant(19196) != 0;
			}
			if (setting09TextBox.Text.Trim() == "") {
				System.Windows.Forms.DialogResult result = MessageBox.Show(this, StringResources.GetString(53892), StringResources.GetString(1597), (System.Windows.Forms.MessageBoxButtons) IntConstants.GetConstant(19200), (System.Windows.Forms.MessageBoxIcon) IntConstants.GetConstant(19204));
				bool focused = setting09TextBox.Focus();
				return IntConstants.GetConstant(19208) != 0;
			}
			if (setting10TextBox.Text.Trim() == "") {
				System.Windows.Forms.DialogResult result = MessageBox.Show(this, StringResources.GetString(53959), StringResources.GetString(1597), (System.Windows.Forms.MessageBoxButtons) IntConstants.GetConstant(19212), (System.Windows.Forms.MessageBoxIcon) IntConstants.GetConstant(19216));
				setting10TextBox.Focus();
				return IntConstants.GetConstant(19220) != 0;
			}
			if (setting11TextBox.Text.Trim() == "") {
				MessageBox.Show(this, StringResources.GetString(54008), StringResources.GetString(1597), (System.Windows.Forms.MessageBoxButtons) IntConstants.GetConstant(19224), (System.Windows.Forms.MessageBoxIcon) IntConstants.GetConstant(19228));
				bool focused = setting11TextBox.Focus();
				return IntConstants.GetConstant(19232) != 0;
			}
			// The password boxes are not trimmed, so a password of spaces only is accepted here.
			if (passwordTextBox.Text == "") {
				MessageBox.Show(this, StringResources.GetString(55878), StringResources.GetString(1597), (System.Windows.Forms.MessageBoxButtons) IntConstants.GetConstant(19236), (System.Windows.Forms.MessageBoxIcon) IntConstants.GetConstant(19240));
				bool focused = passwordTextBox.Focus();
				return IntConstants.GetConstant(19244) != 0;
			}
			if (confirmPasswordTextBox.Text == "") {
				System.Windows.Forms.DialogResult result = MessageBox.Show(this, StringResources.GetString(55927), StringResources.GetString(1597), (System.Windows.Forms.MessageBoxButtons) IntConstants.GetConstant(19248), (System.Windows.Forms.MessageBoxIcon) IntConstants.GetConstant(19252));
				bool focused = confirmPasswordTextBox.Focus();
				return IntConstants.GetConstant(19256) != 0;
			}
			// On mismatch both boxes are cleared and focus returns to the first one, so the user
			// has to retype both.
			if (confirmPasswordTextBox.Text != passwordTextBox.Text) {
				System.Windows.Forms.DialogResult result = MessageBox.Show(this, StringResources.GetString(55986), StringResources.GetString(1597), (System.Windows.Forms.MessageBoxButtons) IntConstants.GetConstant(19260), (System.Windows.Forms.MessageBoxIcon) IntConstants.GetConstant(19264));
				passwordTextBox.Text = "";
				confirmPasswordTextBox.Text = "";
				passwordTextBox.Focus();
				return IntConstants.GetConstant(19268) != 0;
			}
			// Once every field check has passed, the result depends only on whether the error
			// tracker holds more entries than a looked-up threshold.
			if (errorTracker.Count > IntConstants.GetConstant(19272)) return IntConstants.GetConstant(19276) != 0; else return IntConstants.GetConstant(19280) != 0;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout is suspended while the controls are set up. The login and both password boxes are
		/// placed inside credentialsGroupBox rather than directly on the page, the error provider
		/// is attached to Banner, and the z-order of every control is then fixed with
		/// SetChildIndex.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			messageLabel = new System.Windows.Forms.Label();
			setting03TextBox = new System.Windows.Forms.TextBox();
			setting04TextBox = new System.Windows.Forms.TextBox();
			detailLabel = new System.Windows.Forms.Label();
			setting05TextBox = new System.Windows.Forms.TextBox();
			setting05Label = new System.Windows.Forms.Label();
			setting07TextBox = new System.Windows.Forms.TextBox();
			setting07Label = new System.Windows.Forms.Label();
			setting08TextBox = new System.Windows.Forms.TextBox();
			setting08Label = new System.Windows.Forms.Label();
			setting11TextBox = new System.Windows.Forms.TextBox();
			setting11Label = new System.Windows.Forms.Label();
			setting12TextBox = new System.Windows.Forms.TextBox();
			setting12Label = new System.Windows.Forms.Label();
			passwordTextBox = new System.Windows.Forms.TextBox();
			passwordLabel = new System.Windows.Forms.Label();
			confirmPasswordTextBox = new System.Windows.Forms.TextBox();
			confirmPasswordLabel = new System.Windows.Forms.Label();
			credentialsGroupBox = new System.Windows.Forms.GroupBox();
			loginTextBox = new System.Windows.Forms.TextBox();
			loginLabel = new System.Windows.Forms.Label();
			errorProvider = new System.Windows.Forms.ErrorProvider(components);
			setting09TextBox = new System.Windows.Forms.TextBox();
			setting09Label = new System.Windows.Forms.Label();
			setting10TextBox = new System.Windows.Forms.TextBox();
			credentialsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(errorProvider)).BeginInit();
			SuspendLayout();
			Banner.Size = new System.Drawing.Size(IntConstants.GetConstant(19288), IntConstants.GetConstant(19292));
			Banner.Subtitle = StringResources.GetString(56081);
			Banner.Title = StringResources.GetString(56148);
			messageLabel.AutoSize = IntConstants.GetConstant(19296) != 0;
			messageLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(19300), IntConstants.GetConstant(19304));
			messageLabel.Name = StringResources.GetString(2162);
			messageLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(19308), IntConstants.GetConstant(19312));
			messageLabel.TabIndex = IntConstants.GetConstant(19316);
			messageLabel.Text = StringResources.GetString(54958);
			setting03TextBox.BackColor = System.Drawing.Color.FromArgb(IntConstants.GetConstant(19320), IntConstants.GetConstant(19324), IntConstants.GetConstant(19328));
			setting03TextBox.Location = new System.Drawing.Point(IntConstants.GetConstant(19332), IntConstants.GetConstant(19336));
			setting03TextBox.Name = StringResources.GetString(56183);
			setting03TextBox.Size = new System.Drawing.Size(IntConstants.GetConstant(19340), IntConstants.GetConstant(19344));
			setting03TextBox.TabIndex = IntConstants.GetConstant(19348);
			setting04TextBox.BackColor = System.Drawing.Color.FromArgb(IntConstants.GetConstant(19352), IntConstants.GetConstant(19356), IntConstants.GetConstant(19360));
			setting04TextBox.Location = new System.Drawing.Point(IntConstants.GetConstant(19364), IntConstants.GetConstant(19368));
			setting04TextBox.Name = StringResources.GetString(56216);
			setting04TextBox.Size = new System.Drawing.Size(IntConstants.GetConstant(19372), IntConstants.GetConstant(19376));
			setting04TextBox.TabIndex = IntConstants.GetConstant(19380);
			detailLabel.AutoSize = IntConstants.GetConstant(19384) != 0;
			detailLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(19388), IntConstants.GetConstant(19392));
			detailLabel.Name = StringResources.GetString(2448);
			detailLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(19396), IntConstants.GetConstant(19400));
			detailLabel.TabIndex = IntConstants.GetConstant(19404);
			detailLabel.Text = StringResources.GetString(55020);
			setting05TextBox.Location = new System.Drawing.Point(IntConstants.GetConstant(19408), IntConstants.GetConstant(19412));
			setting05TextBox.Name = StringResources.GetString(56247);
			setting05TextBox.Size = new System.Drawing.Size(IntConstants.GetConstant(19416), IntConstants.GetConstant(19420));
			setting05TextBox.TabIndex = IntConstants.GetConstant(19424);
			setting05Label.AutoSize = IntConstants.GetConstant(19428) != 0;
			setting05Label.Location = new System.Drawing.Point(IntConstants.GetConstant(19432), IntConstants.GetConstant(19436));
			setting05Label.Name = StringResources.GetString(2925);
			setting05Label.Size = new System.Drawing.Size(IntConstants.GetConstant(19440), IntConstants.GetConstant(19444));
			setting05Label.TabIndex = IntConstants.GetConstant(19448);
			setting05Label.Text = StringResources.GetString(56272);
			setting07TextBox.BackColor = System.Drawing.Color.FromArgb(IntConstants.GetConstant(19452), IntConstants.GetConstant(19456), IntConstants.GetConstant(19460));
			setting07TextBox.Location = new System.Drawing.Point(IntConstants.GetConstant(19464), IntConstants.GetConstant(19468));
			setting07TextBox.Name = StringResources.GetString(54433);
			setting07TextBox.Size = new System.Drawing.Size(IntConstants.GetConstant(19472), IntConstants.GetConstant(19476));
			setting07TextBox.TabIndex = IntConstants.GetConstant(19480);
			setting07Label.AutoSize = IntConstants.GetConstant(19484) != 0;
			setting07Label.Location = new System.Drawing.Point(IntConstants.GetConstant(19488), IntConstants.GetConstant(19492));
			setting07Label.Name = StringResources.GetString(10078);
			setting07Label.Size = new System.Drawing.Size(IntConstants.GetConstant(19496), IntConstants.GetConstant(19500));
			setting07Label.TabIndex = IntConstants.GetConstant(19504);
			setting07Label.Text = StringResources.GetString(54364);
			setting08TextBox.Location = new System.Drawing.Point(IntConstants.GetConstant(19508), IntConstants.GetConstant(19512));
			setting08TextBox.Name = StringResources.GetString(54383);
			setting08TextBox.Size = new System.Drawing.Size(IntConstants.GetConstant(19516), IntConstants.GetConstant(19520));
			setting08TextBox.TabIndex = IntConstants.GetConstant(19524);
			setting08Label.AutoSize = IntConstants.GetConstant(19528) != 0;
			setting08Label.Location = new System.Drawing.Point(IntConstants.GetConstant(19532), IntConstants.GetConstant(19536));
			setting08Label.Name = StringResources.GetString(27799);
			setting08Label.Size = new System.Drawing.Size(IntConstants.GetConstant(19540), IntConstants.GetConstant(19544));
			setting08Label.TabIndex = IntConstants.GetConstant(19548);
			setting08Label.Text = StringResources.GetString(54414);
			setting11TextBox.BackColor = System.Drawing.Color.FromArgb(IntConstants.GetConstant(19552), IntConstants.GetConstant(19556), IntConstants.GetConstant(19560));
			setting11TextBox.Location = new System.Drawing.Point(IntConstants.GetConstant(19564), IntConstants.GetConstant(19568));
			setting11TextBox.Name = StringResources.GetString(54481);
			setting11TextBox.Size = new System.Drawing.Size(IntConstants.GetConstant(19572), IntConstants.GetConstant(19576));
			setting11TextBox.TabIndex = IntConstants.GetConstant(19580);
			setting11Label.AutoSize = IntConstants.GetConstant(19584) != 0;
			setting11Label.Location = new System.Drawing.Point(IntConstants.GetConstant(19588), IntConstants.GetConstant(19592));
			setting11Label.Name = StringResources.GetString(18504);
			setting11Label.Size = new System.Drawing.Size(IntConstants.GetConstant(19596), IntConstants.GetConstant(19600));
			setting11Label.TabIndex = IntConstants.GetConstant(19604);
			setting11Label.Text = StringResources.GetString(54464);
			setting12TextBox.BackColor = System.Drawing.Color.FromArgb(IntConstants.GetConstant(19608), IntConstants.GetConstant(19612), IntConstants.GetConstant(19616));
			setting12TextBox.Location = new System.Drawing.Point(IntConstants.GetConstant(19620), IntConstants.GetConstant(19624));
			setting12TextBox.Name = StringResources.GetString(56285);
			setting12TextBox.Size = new System.Drawing.Size(IntConstants.GetConstant(19628), IntConstants.GetConstant(19632));
			setting12TextBox.TabIndex = IntConstants.GetConstant(19636);
			setting12Label.AutoSize = IntConstants.GetConstant(19640) != 0;
			setting12Label.Location = new System.Drawing.Point(IntConstants.GetConstant(19644), IntConstants.GetConstant(19648));
			setting12Label.Name = StringResources.GetString(28330);
			setting12Label.Size = new System.Drawing.Size(IntConstants.GetConstant(19652), IntConstants.GetConstant(19656));
			setting12Label.TabIndex = IntConstants.GetConstant(19660);
			setting12Label.Text = StringResources.GetString(56310);
			passwordTextBox.BackColor = System.Drawing.Color.FromArgb(IntConstants.GetConstant(19664), IntConstants.GetConstant(19668), IntConstants.GetConstant(19672));
			passwordTextBox.Location = new System.Drawing.Point(IntConstants.GetConstant(19676), IntConstants.GetConstant(19680));
			passwordTextBox.Name = StringResources.GetString(10911);
			passwordTextBox.PasswordChar = (char) IntConstants.GetConstant(19684);
			passwordTextBox.Size = new System.Drawing.Size(IntConstants.GetConstant(19688), IntConstants.GetConstant(19692));
			passwordTextBox.TabIndex = IntConstants.GetConstant(19696);
			passwordLabel.AutoSize = IntConstants.GetConstant(19700) != 0;
			passwordLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(19704), IntConstants.GetConstant(19708));
			passwordLabel.Name = StringResources.GetString(55221);
			passwordLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(19712), IntConstants.GetConstant(19716));
			passwordLabel.TabIndex = IntConstants.GetConstant(19720);
			passwordLabel.Text = StringResources.GetString(37793);
			confirmPasswordTextBox.BackColor = System.Drawing.Color.FromArgb(IntConstants.GetConstant(19724), IntConstants.GetConstant(19728), IntConstants.GetConstant(19732));
			confirmPasswordTextBox.Location = new System.Drawing.Point(IntConstants.GetConstant(19736), IntConstants.GetConstant(19740));
			confirmPasswordTextBox.Name = StringResources.GetString(56323);
			confirmPasswordTextBox.PasswordChar = (char) IntConstants.GetConstant(19744);
			confirmPasswordTextBox.Size = new System.Drawing.Size(IntConstants.GetConstant(19748), IntConstants.GetConstant(19752));
			confirmPasswordTextBox.TabIndex = IntConstants.GetConstant(19756);
			confirmPasswordLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(19760), IntConstants.GetConstant(19764));
			confirmPasswordLabel.Name = StringResources.GetString(55234);
			confirmPasswordLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(19768), IntConstants.GetConstant(19772));
			confirmPasswordLabel.TabIndex = IntConstants.GetConstant(19776);
			confirmPasswordLabel.Text = StringResources.GetString(56366);
			credentialsGroupBox.Anchor = (System.Windows.Forms.AnchorStyles) IntConstants.GetConstant(19780);
			credentialsGroupBox.Controls.Add(loginTextBox);
			credentialsGroupBox.Controls.Add(loginLabel);
			credentialsGroupBox.Controls.Add(confirmPasswordLabel);
			credentialsGroupBox.Controls.Add(confirmPasswordTextBox);
			credentialsGroupBox.Controls.Add(passwordTextBox);
			credentialsGroupBox.Controls.Add(passwordLabel);
			credentialsGroupBox.Location = new System.Drawing.Point(IntConstants.GetConstant(19784), IntConstants.GetConstant(19788));
			credentialsGroupBox.Name = StringResources.GetString(56399);
			credentialsGroupBox.Size = new System.Drawing.Size(IntConstants.GetConstant(19792), IntConstants.GetConstant(19796));
			credentialsGroupBox.TabIndex = IntConstants.GetConstant(19800);
			credentialsGroupBox.TabStop = IntConstants.GetConstant(19804) != 0;
			credentialsGroupBox.Text = StringResources.GetString(56426);
			loginTextBox.BackColor = System.Drawing.Color.FromArgb(IntConstants.GetConstant(19808), IntConstants.GetConstant(19812), IntConstants.GetConstant(19816));
			loginTextBox.Location = new System.Drawing.Point(IntConstants.GetConstant(19820), IntConstants.GetConstant(19824));
			loginTextBox.Name = StringResources.GetString(10886);
			loginTextBox.Size = new System.Drawing.Size(IntConstants.GetConstant(19828), IntConstants.GetConstant(19832));
			loginTextBox.TabIndex = IntConstants.GetConstant(19836);
			loginLabel.AutoSize = IntConstants.GetConstant(19840) != 0;
			loginLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(19844), IntConstants.GetConstant(19848));
			loginLabel.Name = StringResources.GetString(23550);
			loginLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(19852), IntConstants.GetConstant(19856));
			loginLabel.TabIndex = IntConstants.GetConstant(19860);
			loginLabel.Text = StringResources.GetString(55078);
			errorProvider.BlinkStyle = (System.Windows.Forms.ErrorBlinkStyle) IntConstants.GetConstant(19864);
			errorProvider.ContainerControl = Banner;
			setting09TextBox.BackColor = System.Drawing.Color.FromArgb(IntConstants.GetConstant(19868), IntConstants.GetConstant(19872), IntConstants.GetConstant(19876));
			setting09TextBox.Location = new System.Drawing.Point(IntConstants.GetConstant(19880), IntConstants.GetConstant(19884));
			setting09TextBox.Name = StringResources.GetString(54539);
			setting09TextBox.Size = new System.Drawing.Size(IntConstants.GetConstant(19888), IntConstants.GetConstant(19892));
			setting09TextBox.TabIndex = IntConstants.GetConstant(19896);
			setting09Label.AutoSize = IntConstants.GetConstant(19900) != 0;
			setting09Label.Location = new System.Drawing.Point(IntConstants.GetConstant(19904), IntConstants.GetConstant(19908));
			setting09Label.Name = StringResources.GetString(56461);
			setting09Label.Size = new System.Drawing.Size(IntConstants.GetConstant(19912), IntConstants.GetConstant(19916));
			setting09Label.TabIndex = IntConstants.GetConstant(19920);
			setting09Label.Text = StringResources.GetString(54510);
			setting10TextBox.BackColor = System.Drawing.Color.FromArgb(IntConstants.GetConstant(19924), IntConstants.GetConstant(19928), IntConstants.GetConstant(19932));
			setting10TextBox.Location = new System.Drawing.Point(IntConstants.GetConstant(19936), IntConstants.GetConstant(19940));
			setting10TextBox.Name = StringResources.GetString(54562);
			setting10TextBox.Size = new System.Drawing.Size(IntConstants.GetConstant(19944), IntConstants.GetConstant(19948));
			setting10TextBox.TabIndex = IntConstants.GetConstant(19952);
			this.Controls.Add(setting10TextBox);
			this.Controls.Add(setting09TextBox);
			this.Controls.Add(setting09Label);
			this.Controls.Add(setting12TextBox);
			this.Controls.Add(credentialsGroupBox);
			this.Controls.Add(setting12Label);
			this.Controls.Add(setting08TextBox);
			this.Controls.Add(setting11TextBox);
			this.Controls.Add(setting11Label);
			this.Controls.Add(setting08Label);
			this.Controls.Add(setting07TextBox);
			this.Controls.Add(setting07Label);
			this.Controls.Add(setting05TextBox);
			this.Controls.Add(setting05Label);
			this.Controls.Add(setting04TextBox);
			this.Controls.Add(detailLabel);
			this.Controls.Add(setting03TextBox);
			this.Controls.Add(messageLabel);
			this.Name = StringResources.GetString(56476);
			this.Size = new System.Drawing.Size(IntConstants.GetConstant(19956), IntConstants.GetConstant(19960));
			this.Controls.SetChildIndex(messageLabel, IntConstants.GetConstant(19964));
			this.Controls.SetChildIndex(setting03TextBox, IntConstants.GetConstant(19968));
			this.Controls.SetChildIndex(detailLabel, IntConstants.GetConstant(19972));
			this.Controls.SetChildIndex(setting04TextBox, IntConstants.GetConstant(19976));
			this.Controls.SetChildIndex(setting05Label, IntConstants.GetConstant(19980));
			this.Controls.SetChildIndex(setting05TextBox, IntConstants.GetConstant(19984));
			this.Controls.SetChildIndex(setting07Label, IntConstants.GetConstant(19988));
			this.Controls.SetChildIndex(setting07TextBox, IntConstants.GetConstant(19992));
			this.Controls.SetChildIndex(setting08Label, IntConstants.GetConstant(19996));
			this.Controls.SetChildIndex(setting11Label, IntConstants.GetConstant(20000));
			this.Controls.SetChildIndex(setting11TextBox, IntConstants.GetConstant(20004));
			this.Controls.SetChildIndex(setting08TextBox, IntConstants.GetConstant(20008));
			this.Controls.SetChildIndex(setting12Label, IntConstants.GetConstant(20012));
			this.Controls.SetChildIndex(credentialsGroupBox, IntConstants.GetConstant(20016));
			this.Controls.SetChildIndex(setting12TextBox, IntConstants.GetConstant(20020));
			this.Controls.SetChildIndex(Banner, IntConstants.GetConstant(20024));
			this.Controls.SetChildIndex(setting09Label, IntConstants.GetConstant(20028));
			this.Controls.SetChildIndex(setting09TextBox, IntConstants.GetConstant(20032));
			this.Controls.SetChildIndex(setting10TextBox, IntConstants.GetConstant(20036));
			credentialsGroupBox.ResumeLayout(IntConstants.GetConstant(20040) != 0);
			credentialsGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(errorProvider)).EndInit();
			this.ResumeLayout(IntConstants.GetConstant(20044) != 0);
			this.PerformLayout();
		}

		/// <summary>
		/// Runs user registration on a worker thread that starts as soon as the constructor runs;
		/// the page polls Complete, Cancelled and Error instead of receiving events.
		/// </summary>
		private class CreateUserOperation : IProgressWizardPageOperation {
			private AppSettings settings;
			private bool cancelled = IntConstants.GetConstant(25916) != 0;
			private bool completed = IntConstants.GetConstant(25920) != 0;
			/// <summary>
			/// Written by the worker thread in Run and read by OnSetActive on the UI thread.
			/// </summary>
			public System.Exception Failure = null;

			public CreateUserOperation(AppSettings settings) {
				this.settings = settings;
				// The thread starts in the constructor, so Run may already be executing before the
				// caller stores the returned object.
				Fenrorix.Util.Util.StartThread(StringResources.GetString(82352), new ThreadStart(Run));
			}

			public float Progress {
				get {
					// Always returns the same looked-up constant, since Run reports no
					// intermediate progress.
					return IntConstants.GetFloatConstant(25900);
				}
			}

			public bool Complete {
				get {
					return completed;
				}
			}

			public bool Cancelled {
				get {
					return cancelled;
				}
			}

			public System.Exception Error {
				get {
					return Failure;
				}
			}

			/// <summary>
			/// Takes the lock on this instance so the check of completed and the write to cancelled
			/// happen together; the lock is released in finally only if it was actually taken.
			/// </summary>
			public void Cancel() {
				object lockObject = this;
				bool lockTaken = IntConstants.GetConstant(25904) != 0;
				try {
					Monitor.Enter(lockObject, ref lockTaken);
					if ((completed ? 1 : 0) == IntConstants.GetConstant(25908)) {
						cancelled = IntConstants.GetConstant(25912) != 0;
					}
				} finally {
					if (lockTaken) Monitor.Exit(lockObject);
				}
			}

			private void Run() {
				try {
					FenrorixServices Services = Program.Services;
					UserInformation UserInfo = new UserInformation();
					UserInfo.FirstName = this.settings.Setting03;
					UserInfo.LastName = this.settings.Setting04;
					// The login field, saved as Setting06, is sent as the Email, and Setting02
					// holds the password from the first password box.
					UserInfo.Email = this.settings.Setting06;
					UserInfo.Password = this.settings.Setting02;
					UserInfo.Company = this.settings.Setting07;
					UserInfo.Department = this.settings.Setting08;
					UserInfo.Phone = this.settings.Setting11;
					UserInfo.Fax = this.settings.Setting12;
					Fenrorix.Event.Task<int> Task = Services.RegisterUser(UserInfo);
				} catch (Exception ex) {
					// Any exception from reading settings or from RegisterUser is wrapped with a
					// resource message, and the original is kept as the inner exception.
					Failure = new Exception(StringResources.GetString(82379), ex);
				}
			}

			/// <summary>
			/// Starts out null, and Run never raises it.
			/// </summary>
			public event ProgressWizardPageOperationEventHandler ProgressChanged = null;
		}
	}
}
