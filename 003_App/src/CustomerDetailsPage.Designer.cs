namespace App {
    partial class CustomerDetailsPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.messageLabel = new System.Windows.Forms.Label();
            this.projectTitleBox = new System.Windows.Forms.TextBox();
            this.detailLabel = new System.Windows.Forms.Label();
            this.bodyBox = new System.Windows.Forms.TextBox();
            this.authorLabel = new System.Windows.Forms.Label();
            this.authorBox = new System.Windows.Forms.TextBox();
            this.footerLabel = new System.Windows.Forms.Label();
            this.footerBox = new System.Windows.Forms.TextBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.headerLabel = new System.Windows.Forms.Label();
            this.headerBox = new System.Windows.Forms.TextBox();
            this.notesBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // Banner
            // 
            this.Banner.Size = new System.Drawing.Size(IntConstants.GetConstant(18236), IntConstants.GetConstant(18240));
            this.Banner.Subtitle = StringResources.GetString(54204);
            this.Banner.Title = StringResources.GetString(54271);
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(18244), IntConstants.GetConstant(18248));
            this.messageLabel.Name = StringResources.GetString(2162);
            this.messageLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(18252), IntConstants.GetConstant(18256));
            this.messageLabel.TabIndex = IntConstants.GetConstant(18260);
            this.messageLabel.Text = StringResources.GetString(54300);
            // 
            // projectTitleBox
            // 
            this.projectTitleBox.BackColor = System.Drawing.Color.FromArgb(IntConstants.GetConstant(18264), IntConstants.GetConstant(18268), IntConstants.GetConstant(18272));
            this.projectTitleBox.Location = new System.Drawing.Point(IntConstants.GetConstant(18276), IntConstants.GetConstant(18280));
            this.projectTitleBox.Name = StringResources.GetString(54327);
            this.projectTitleBox.Size = new System.Drawing.Size(IntConstants.GetConstant(18284), IntConstants.GetConstant(18288));
            this.projectTitleBox.TabIndex = IntConstants.GetConstant(18292);
            this.projectTitleBox.Validating += new System.ComponentModel.CancelEventHandler(this.titleBox_Validating);
            this.projectTitleBox.Validated += new System.EventHandler(this.titleBox_Validated);
            // 
            // detailLabel
            // 
            this.detailLabel.AutoSize = true;
            this.detailLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(18300), IntConstants.GetConstant(18304));
            this.detailLabel.Name = StringResources.GetString(2448);
            this.detailLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(18308), IntConstants.GetConstant(18312));
            this.detailLabel.TabIndex = IntConstants.GetConstant(18316);
            this.detailLabel.Text = StringResources.GetString(54364);
            // 
            // bodyBox
            // 
            this.bodyBox.Location = new System.Drawing.Point(IntConstants.GetConstant(18320), IntConstants.GetConstant(18324));
            this.bodyBox.Name = StringResources.GetString(54383);
            this.bodyBox.Size = new System.Drawing.Size(IntConstants.GetConstant(18328), IntConstants.GetConstant(18332));
            this.bodyBox.TabIndex = IntConstants.GetConstant(18336);
            // 
            // authorLabel
            // 
            this.authorLabel.AutoSize = true;
            this.authorLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(18344), IntConstants.GetConstant(18348));
            this.authorLabel.Name = StringResources.GetString(2925);
            this.authorLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(18352), IntConstants.GetConstant(18356));
            this.authorLabel.TabIndex = IntConstants.GetConstant(18360);
            this.authorLabel.Text = StringResources.GetString(54414);
            // 
            // authorBox
            // 
            this.authorBox.BackColor = System.Drawing.Color.FromArgb(IntConstants.GetConstant(18364), IntConstants.GetConstant(18368), IntConstants.GetConstant(18372));
            this.authorBox.Location = new System.Drawing.Point(IntConstants.GetConstant(18376), IntConstants.GetConstant(18380));
            this.authorBox.Name = StringResources.GetString(54433);
            this.authorBox.Size = new System.Drawing.Size(IntConstants.GetConstant(18384), IntConstants.GetConstant(18388));
            this.authorBox.TabIndex = IntConstants.GetConstant(18392);
            this.authorBox.Validating += new System.ComponentModel.CancelEventHandler(this.authorBox_Validating);
            this.authorBox.Validated += new System.EventHandler(this.authorBox_Validated);
            // 
            // footerLabel
            // 
            this.footerLabel.AutoSize = true;
            this.footerLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(18400), IntConstants.GetConstant(18404));
            this.footerLabel.Name = StringResources.GetString(10078);
            this.footerLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(18408), IntConstants.GetConstant(18412));
            this.footerLabel.TabIndex = IntConstants.GetConstant(18416);
            this.footerLabel.Text = StringResources.GetString(54464);
            // 
            // footerBox
            // 
            this.footerBox.BackColor = System.Drawing.Color.FromArgb(IntConstants.GetConstant(18420), IntConstants.GetConstant(18424), IntConstants.GetConstant(18428));
            this.footerBox.Location = new System.Drawing.Point(IntConstants.GetConstant(18432), IntConstants.GetConstant(18436));
            this.footerBox.Name = StringResources.GetString(54481);
            this.footerBox.Size = new System.Drawing.Size(IntConstants.GetConstant(18440), IntConstants.GetConstant(18444));
            this.footerBox.TabIndex = IntConstants.GetConstant(18448);
            this.footerBox.Validating += new System.ComponentModel.CancelEventHandler(this.footerBox_Validating);
            this.footerBox.Validated += new System.EventHandler(this.footerBox_Validated);
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = (System.Windows.Forms.ErrorBlinkStyle)IntConstants.GetConstant(18452);
            this.errorProvider.ContainerControl = this;
            // 
            // headerLabel
            // 
            this.headerLabel.AutoSize = true;
            this.headerLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(18460), IntConstants.GetConstant(18464));
            this.headerLabel.Name = StringResources.GetString(27799);
            this.headerLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(18468), IntConstants.GetConstant(18472));
            this.headerLabel.TabIndex = IntConstants.GetConstant(18476);
            this.headerLabel.Text = StringResources.GetString(54510);
            // 
            // headerBox
            // 
            this.headerBox.BackColor = System.Drawing.Color.FromArgb(IntConstants.GetConstant(18480), IntConstants.GetConstant(18484), IntConstants.GetConstant(18488));
            this.headerBox.Location = new System.Drawing.Point(IntConstants.GetConstant(18492), IntConstants.GetConstant(18496));
            this.headerBox.Name = StringResources.GetString(54539);
            this.headerBox.Size = new System.Drawing.Size(IntConstants.GetConstant(18500), IntConstants.GetConstant(18504));
            this.headerBox.TabIndex = IntConstants.GetConstant(18508);
            // 
            // notesBox
            // 
            this.notesBox.BackColor = System.Drawing.Color.FromArgb(IntConstants.GetConstant(18512), IntConstants.GetConstant(18516), IntConstants.GetConstant(18520));
            this.notesBox.Location = new System.Drawing.Point(IntConstants.GetConstant(18524), IntConstants.GetConstant(18528));
            this.notesBox.Name = StringResources.GetString(54562);
            this.notesBox.Size = new System.Drawing.Size(IntConstants.GetConstant(18532), IntConstants.GetConstant(18536));
            this.notesBox.TabIndex = IntConstants.GetConstant(18540);
            // 
            // CustomerDetailsPage
            // 
            this.Controls.Add(this.notesBox);
            this.Controls.Add(this.headerLabel);
            this.Controls.Add(this.headerBox);
            this.Controls.Add(this.footerLabel);
            this.Controls.Add(this.footerBox);
            this.Controls.Add(this.authorLabel);
            this.Controls.Add(this.authorBox);
            this.Controls.Add(this.detailLabel);
            this.Controls.Add(this.bodyBox);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.projectTitleBox);
            this.Name = StringResources.GetString(54587);
            this.Size = new System.Drawing.Size(IntConstants.GetConstant(18544), IntConstants.GetConstant(18548));
            this.Controls.SetChildIndex(this.projectTitleBox, IntConstants.GetConstant(18552));
            this.Controls.SetChildIndex(this.messageLabel, IntConstants.GetConstant(18556));
            this.Controls.SetChildIndex(this.Banner, IntConstants.GetConstant(18560));
            this.Controls.SetChildIndex(this.bodyBox, IntConstants.GetConstant(18564));
            this.Controls.SetChildIndex(this.detailLabel, IntConstants.GetConstant(18568));
            this.Controls.SetChildIndex(this.authorBox, IntConstants.GetConstant(18572));
            this.Controls.SetChildIndex(this.authorLabel, IntConstants.GetConstant(18576));
            this.Controls.SetChildIndex(this.footerBox, IntConstants.GetConstant(18580));
            this.Controls.SetChildIndex(this.footerLabel, IntConstants.GetConstant(18584));
            this.Controls.SetChildIndex(this.headerBox, IntConstants.GetConstant(18588));
            this.Controls.SetChildIndex(this.headerLabel, IntConstants.GetConstant(18592));
            this.Controls.SetChildIndex(this.notesBox, IntConstants.GetConstant(18596));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.TextBox projectTitleBox;
        private System.Windows.Forms.Label detailLabel;
        private System.Windows.Forms.TextBox bodyBox;
        private System.Windows.Forms.Label authorLabel;
        private System.Windows.Forms.TextBox authorBox;
        private System.Windows.Forms.Label footerLabel;
        private System.Windows.Forms.TextBox footerBox;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label headerLabel;
        private System.Windows.Forms.TextBox headerBox;
        private System.Windows.Forms.TextBox notesBox;
    }
}
