using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace App
{
    public class LoginForm3 : Form
    {
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string username;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string password;

		private Label messageLabel;
		private Label detailLabel;
		private TextBox txtUsername;
		private TextBox txtPassword;
		private Label lblmeow;
		private Button button1;
		private Button button2;

        private global::System.ComponentModel.IContainer components = null;
		

        public LoginForm3()
        {
			string fieldVal = FenrorixServicesProxyUser.Invoke();

			if (fieldVal == null)
				using (var reg = RegistrySettingsCreateWithFenrorixKey.Invoke())
					fieldVal = RegistrySettingsGetStringValue.Call(reg, StringResources.GetString(48094));

			Username = fieldVal;
			this.StartPosition = (FormStartPosition)IntConstants.GetConstant(15464);
            this.InitializeComponent();
		}
		
        public string Username
		{
			get { return username; }
			private set { username = value; }
		}

        public string Password
		{
			get { return password; }
			private set { password = value; }
		}

        void LoginFormLoad(object sender, EventArgs e)
        {
            if (LoginForm3Username.Invoke(this) != null)
            {
				txtUsername.Text = LoginForm3Username.Invoke(this);
				TextBoxBaseSelectAll.Call(txtUsername);
            }
        }

        void BtnLoginClick(object sender, EventArgs e)
        {
			SetFenrorixServicesProxyUser.Invoke(txtUsername.Text);
			SetFenrorixServicesProxyPassword.Invoke(txtPassword.Text);
			this.DialogResult = (DialogResult)IntConstants.GetConstant(15252);
        }

        void BtnCancelClick(object sender, EventArgs e)
        {
			this.DialogResult = (DialogResult)IntConstants.GetConstant(15248);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
				components.Dispose();
            }
			
			base.Dispose (disposing);
        }

        void InitializeComponent()
        {
			this.messageLabel = new Label();
			this.detailLabel = new Label();
			this.txtUsername = new TextBox();
			this.txtPassword = new TextBox();
			this.lblmeow = new Label();
			this.button1 = new Button();
			this.button2 = new Button();
			this.SuspendLayout();

			this.messageLabel.AutoSize = IntConstants.GetConstant(15260) != 0;
			this.messageLabel.Location = new Point(IntConstants.GetConstant(15264), IntConstants.GetConstant(15268));
			this.messageLabel.Name = StringResources.GetString(2162);
			this.messageLabel.Size = new Size(IntConstants.GetConstant(15272), IntConstants.GetConstant(15276));
			this.messageLabel.TabIndex = IntConstants.GetConstant(15280);
			this.messageLabel.Text = StringResources.GetString(47871);

			this.detailLabel.AutoSize = IntConstants.GetConstant(15284) != 0;
			this.detailLabel.Location = new Point(IntConstants.GetConstant(15288), IntConstants.GetConstant(15292));
			this.detailLabel.Name = StringResources.GetString(2448);
			this.detailLabel.Size = new Size(IntConstants.GetConstant(15296), IntConstants.GetConstant(15300));
			this.detailLabel.TabIndex = IntConstants.GetConstant(15304);
			this.detailLabel.Text = StringResources.GetString(47954);

			this.txtUsername.Location = new Point(IntConstants.GetConstant(15308), IntConstants.GetConstant(15312));
			this.txtUsername.Name = StringResources.GetString(47971);
			this.txtUsername.Size = new Size(IntConstants.GetConstant(15316), IntConstants.GetConstant(15320));
			this.txtUsername.TabIndex = IntConstants.GetConstant(15324);

			this.txtPassword.Location = new Point(IntConstants.GetConstant(15328), IntConstants.GetConstant(15332));
			this.txtPassword.Name = StringResources.GetString(10911);
			this.txtPassword.PasswordChar = (char)IntConstants.GetConstant(15336);
			this.txtPassword.Size = new Size(IntConstants.GetConstant(15340), IntConstants.GetConstant(15344));
			this.txtPassword.TabIndex = IntConstants.GetConstant(15348);

			this.lblmeow.AutoSize = IntConstants.GetConstant(15352) != 0;
			this.lblmeow.Location = new Point(IntConstants.GetConstant(15356), IntConstants.GetConstant(15360));
			this.lblmeow.Name = StringResources.GetString(2925);
			this.lblmeow.Size = new Size(IntConstants.GetConstant(15364), IntConstants.GetConstant(15368));
			this.lblmeow.TabIndex = IntConstants.GetConstant(15372);
			this.lblmeow.Text = StringResources.GetString(10942);

			this.button1.Location = new Point(IntConstants.GetConstant(15376), IntConstants.GetConstant(15380));
			this.button1.Name = StringResources.GetString(2627);
			this.button1.Size = new Size(IntConstants.GetConstant(15384), IntConstants.GetConstant(15388));
			this.button1.TabIndex = IntConstants.GetConstant(15392);
			this.button1.Text = StringResources.GetString(2644);
			this.button1.UseVisualStyleBackColor = IntConstants.GetConstant(15396) != 0;
			this.button1.Click += new System.EventHandler(this.BtnLoginClick);

			this.button2.DialogResult = (DialogResult)IntConstants.GetConstant(15400);
			this.button2.Location = new Point(IntConstants.GetConstant(15404), IntConstants.GetConstant(15408));
			this.button2.Name = StringResources.GetString(2589);
			this.button2.Size = new Size(IntConstants.GetConstant(15412), IntConstants.GetConstant(15416));
			this.button2.TabIndex = IntConstants.GetConstant(15420);
			this.button2.Text = StringResources.GetString(2614);
			this.button2.UseVisualStyleBackColor = IntConstants.GetConstant(15424) != 0;
			this.button2.Click += new EventHandler(this.BtnCancelClick);

			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new SizeF(IntConstants.GetFloat(15428), IntConstants.GetFloat(15432));
			this.AutoScaleMode = (AutoScaleMode)IntConstants.GetConstant(15436);
			this.CancelButton = this.button2;
			this.ClientSize = new Size(IntConstants.GetConstant(15440), IntConstants.GetConstant(15444));
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.lblmeow);
			this.Controls.Add(this.txtUsername);
			this.Controls.Add(this.detailLabel);
			this.Controls.Add(this.messageLabel);
			this.MaximizeBox = IntConstants.GetConstant(15448) != 0;
			this.MinimizeBox = IntConstants.GetConstant(15452) != 0;
			this.Name = StringResources.GetString(48002);
			this.StartPosition = (FormStartPosition)IntConstants.GetConstant(15456);
			this.Text = StringResources.GetString(48053);
			this.Load += new EventHandler(this.LoginFormLoad);
			this.ResumeLayout(IntConstants.GetConstant(15460) != 0);
			this.PerformLayout();
		}
    }
}
