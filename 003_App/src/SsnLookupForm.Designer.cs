using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Provides the layout of the lookup form.
    /// </summary>
    internal partial class SsnLookupForm : Form
    {
        #region Methods

        /// <summary>
        /// Called to create and lay out the controls of the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.browseFolderButton = new Button();
            this.identityGroup = new GroupBox();
            this.cancelButton = new Button();
            this.ssnLabel = new Label();
            this.pathTextBox = new TextBox();
            this.fileLabel = new Label();
            this.displayTextBox = new TextBox();
            this.pathLabel = new Label();
            this.exportButton = new Button();
            this.driveComboBox = new ComboBox();
            this.documentGroup = new GroupBox();
            this.browseButton = new Button();
            this.numberLabel = new Label();
            this.exportPathTextBox = new TextBox();
            this.nameLabel = new Label();
            this.mainStatusStrip = new StatusStrip();
            this.statusText = new ToolStripStatusLabel();
            this.timeStatus = new ToolStripStatusLabel();
            this.detailStatus = new ToolStripStatusLabel();
            this.helpLink = new LinkLabel();
            this.linksGroup = new GroupBox();
            this.privacyLink = new LinkLabel();
            this.contactLink = new LinkLabel();
            this.linkStatusStrip = new StatusStrip();
            this.linkStatus = new ToolStripStatusLabel();
            this.lastStatus = new ToolStripStatusLabel();
            this.identityGroup.SuspendLayout();
            this.documentGroup.SuspendLayout();
            this.mainStatusStrip.SuspendLayout();
            this.linksGroup.SuspendLayout();
            this.linkStatusStrip.SuspendLayout();
            this.SuspendLayout();

            // browseFolderButton
            this.browseFolderButton.Anchor = (AnchorStyles)ConstantTable.GetConstant(9220);
            this.browseFolderButton.Enabled = ConstantTable.GetConstant(9224) != 0;
            this.browseFolderButton.Location = new Point(ConstantTable.GetConstant(9228), ConstantTable.GetConstant(9232));
            this.browseFolderButton.Name = ResourceStrings.GetString(17922);
            this.browseFolderButton.Size = new Size(ConstantTable.GetConstant(9236), ConstantTable.GetConstant(9240));
            this.browseFolderButton.TabIndex = ConstantTable.GetConstant(9244);
            this.browseFolderButton.Text = ResourceStrings.GetString(17943);
            this.browseFolderButton.UseVisualStyleBackColor = ConstantTable.GetConstant(9248) != 0;
            this.browseFolderButton.Click += new EventHandler(this.HandleOpenClick);

            // identityGroup
            this.identityGroup.Controls.Add(this.cancelButton);
            this.identityGroup.Controls.Add(this.ssnLabel);
            this.identityGroup.Controls.Add(this.pathTextBox);
            this.identityGroup.FlatStyle = (FlatStyle)ConstantTable.GetConstant(9252);
            this.identityGroup.Font = new Font(ResourceStrings.GetString(18463), ConstantTable.GetSingle(9256), (FontStyle)ConstantTable.GetConstant(9260), (GraphicsUnit)ConstantTable.GetConstant(9264), (byte)ConstantTable.GetConstant(9268));
            this.identityGroup.Location = new Point(ConstantTable.GetConstant(9272), ConstantTable.GetConstant(9276));
            this.identityGroup.Name = ResourceStrings.GetString(18329);
            this.identityGroup.Size = new Size(ConstantTable.GetConstant(9280), ConstantTable.GetConstant(9284));
            this.identityGroup.TabIndex = ConstantTable.GetConstant(9288);
            this.identityGroup.TabStop = ConstantTable.GetConstant(9292) != 0;
            this.identityGroup.Text = ResourceStrings.GetString(27636);

            // cancelButton
            this.cancelButton.Anchor = (AnchorStyles)ConstantTable.GetConstant(9296);
            this.cancelButton.Enabled = ConstantTable.GetConstant(9300) != 0;
            this.cancelButton.Font = new Font(ResourceStrings.GetString(18463), ConstantTable.GetSingle(9304), (FontStyle)ConstantTable.GetConstant(9308), (GraphicsUnit)ConstantTable.GetConstant(9312), (byte)ConstantTable.GetConstant(9316));
            this.cancelButton.Location = new Point(ConstantTable.GetConstant(9320), ConstantTable.GetConstant(9324));
            this.cancelButton.Name = ResourceStrings.GetString(27685);
            this.cancelButton.Size = new Size(ConstantTable.GetConstant(9328), ConstantTable.GetConstant(9332));
            this.cancelButton.TabIndex = ConstantTable.GetConstant(9336);
            this.cancelButton.Text = ResourceStrings.GetString(27724);
            this.cancelButton.UseVisualStyleBackColor = ConstantTable.GetConstant(9340) != 0;
            this.cancelButton.Click += new EventHandler(this.OnBrowseClick);

            // ssnLabel
            this.ssnLabel.AutoSize = ConstantTable.GetConstant(9344) != 0;
            this.ssnLabel.Font = new Font(ResourceStrings.GetString(18463), ConstantTable.GetSingle(9348), (FontStyle)ConstantTable.GetConstant(9352), (GraphicsUnit)ConstantTable.GetConstant(9356), (byte)ConstantTable.GetConstant(9360));
            this.ssnLabel.Location = new Point(ConstantTable.GetConstant(9364), ConstantTable.GetConstant(9368));
            this.ssnLabel.Name = ResourceStrings.GetString(10078);
            this.ssnLabel.Size = new Size(ConstantTable.GetConstant(9372), ConstantTable.GetConstant(9376));
            this.ssnLabel.TabIndex = ConstantTable.GetConstant(9380);
            this.ssnLabel.Text = ResourceStrings.GetString(27753);

            // pathTextBox
            this.pathTextBox.Anchor = (AnchorStyles)ConstantTable.GetConstant(9384);
            this.pathTextBox.BorderStyle = (BorderStyle)ConstantTable.GetConstant(9388);
            this.pathTextBox.Font = new Font(ResourceStrings.GetString(18463), ConstantTable.GetSingle(9392), (FontStyle)ConstantTable.GetConstant(9396), (GraphicsUnit)ConstantTable.GetConstant(9400), (byte)ConstantTable.GetConstant(9404));
            this.pathTextBox.Location = new Point(ConstantTable.GetConstant(9408), ConstantTable.GetConstant(9412));
            this.pathTextBox.Name = ResourceStrings.GetString(27770);
            this.pathTextBox.ReadOnly = ConstantTable.GetConstant(9416) != 0;
            this.pathTextBox.Size = new Size(ConstantTable.GetConstant(9420), ConstantTable.GetConstant(9424));
            this.pathTextBox.TabIndex = ConstantTable.GetConstant(9428);

            // fileLabel
            this.fileLabel.AutoSize = ConstantTable.GetConstant(9432) != 0;
            this.fileLabel.Font = new Font(ResourceStrings.GetString(18463), ConstantTable.GetSingle(9436), (FontStyle)ConstantTable.GetConstant(9440), (GraphicsUnit)ConstantTable.GetConstant(9444), (byte)ConstantTable.GetConstant(9448));
            this.fileLabel.Location = new Point(ConstantTable.GetConstant(9452), ConstantTable.GetConstant(9456));
            this.fileLabel.Name = ResourceStrings.GetString(27799);
            this.fileLabel.Size = new Size(ConstantTable.GetConstant(9460), ConstantTable.GetConstant(9464));
            this.fileLabel.TabIndex = ConstantTable.GetConstant(9468);
            this.fileLabel.Text = ResourceStrings.GetString(27812);

            // displayTextBox
            this.displayTextBox.Anchor = (AnchorStyles)ConstantTable.GetConstant(9472);
            this.displayTextBox.BorderStyle = (BorderStyle)ConstantTable.GetConstant(9476);
            this.displayTextBox.Font = new Font(ResourceStrings.GetString(18463), ConstantTable.GetSingle(9480), (FontStyle)ConstantTable.GetConstant(9484), (GraphicsUnit)ConstantTable.GetConstant(9488), (byte)ConstantTable.GetConstant(9492));
            this.displayTextBox.Location = new Point(ConstantTable.GetConstant(9496), ConstantTable.GetConstant(9500));
            this.displayTextBox.Name = ResourceStrings.GetString(27873);
            this.displayTextBox.ReadOnly = ConstantTable.GetConstant(9504) != 0;
            this.displayTextBox.Size = new Size(ConstantTable.GetConstant(9508), ConstantTable.GetConstant(9512));
            this.displayTextBox.TabIndex = ConstantTable.GetConstant(9516);

            // pathLabel
            this.pathLabel.AutoSize = ConstantTable.GetConstant(9520) != 0;
            this.pathLabel.Font = new Font(ResourceStrings.GetString(18463), ConstantTable.GetSingle(9524), (FontStyle)ConstantTable.GetConstant(9528), (GraphicsUnit)ConstantTable.GetConstant(9532), (byte)ConstantTable.GetConstant(9536));
            this.pathLabel.Location = new Point(ConstantTable.GetConstant(9540), ConstantTable.GetConstant(9544));
            this.pathLabel.Name = ResourceStrings.GetString(23550);
            this.pathLabel.Size = new Size(ConstantTable.GetConstant(9548), ConstantTable.GetConstant(9552));
            this.pathLabel.TabIndex = ConstantTable.GetConstant(9556);
            this.pathLabel.Text = ResourceStrings.GetString(27900);

            // exportButton
            this.exportButton.Anchor = (AnchorStyles)ConstantTable.GetConstant(9560);
            this.exportButton.Enabled = ConstantTable.GetConstant(9564) != 0;
            this.exportButton.Font = new Font(ResourceStrings.GetString(18463), ConstantTable.GetSingle(9568), (FontStyle)ConstantTable.GetConstant(9572), (GraphicsUnit)ConstantTable.GetConstant(9576), (byte)ConstantTable.GetConstant(9580));
            this.exportButton.Location = new Point(ConstantTable.GetConstant(9584), ConstantTable.GetConstant(9588));
            this.exportButton.Name = ResourceStrings.GetString(28023);
            this.exportButton.Size = new Size(ConstantTable.GetConstant(9592), ConstantTable.GetConstant(9596));
            this.exportButton.TabIndex = ConstantTable.GetConstant(9600);
            this.exportButton.Text = ResourceStrings.GetString(28060);
            this.exportButton.UseVisualStyleBackColor = ConstantTable.GetConstant(9604) != 0;
            this.exportButton.Click += new EventHandler(this.OnBrowseFolderClick);

            // driveComboBox
            this.driveComboBox.DropDownStyle = (ComboBoxStyle)ConstantTable.GetConstant(9608);
            this.driveComboBox.Enabled = ConstantTable.GetConstant(9612) != 0;
            this.driveComboBox.Font = new Font(ResourceStrings.GetString(18463), ConstantTable.GetSingle(9616), (FontStyle)ConstantTable.GetConstant(9620), (GraphicsUnit)ConstantTable.GetConstant(9624), (byte)ConstantTable.GetConstant(9628));
            this.driveComboBox.FormattingEnabled = ConstantTable.GetConstant(9632) != 0;
            object[] driveItems = new object[ConstantTable.GetConstant(9636)];
            driveItems[ConstantTable.GetConstant(9640)] = ResourceStrings.GetString(28095);
            this.driveComboBox.Items.AddRange(driveItems);
            this.driveComboBox.Location = new Point(ConstantTable.GetConstant(9644), ConstantTable.GetConstant(9648));
            this.driveComboBox.Name = ResourceStrings.GetString(28126);
            this.driveComboBox.Size = new Size(ConstantTable.GetConstant(9652), ConstantTable.GetConstant(9656));
            this.driveComboBox.TabIndex = ConstantTable.GetConstant(9660);
            this.driveComboBox.SelectedIndexChanged += new EventHandler(this.OnSourceSelectionChanged);

            // documentGroup
            this.documentGroup.Controls.Add(this.browseButton);
            this.documentGroup.Controls.Add(this.numberLabel);
            this.documentGroup.Controls.Add(this.exportPathTextBox);
            this.documentGroup.Font = new Font(ResourceStrings.GetString(18463), ConstantTable.GetSingle(9664), (FontStyle)ConstantTable.GetConstant(9668), (GraphicsUnit)ConstantTable.GetConstant(9672), (byte)ConstantTable.GetConstant(9676));
            this.documentGroup.Location = new Point(ConstantTable.GetConstant(9680), ConstantTable.GetConstant(9684));
            this.documentGroup.Name = ResourceStrings.GetString(22392);
            this.documentGroup.Size = new Size(ConstantTable.GetConstant(9688), ConstantTable.GetConstant(9692));
            this.documentGroup.TabIndex = ConstantTable.GetConstant(9696);
            this.documentGroup.TabStop = ConstantTable.GetConstant(9700) != 0;
            this.documentGroup.Text = ResourceStrings.GetString(28153);

            // browseButton
            this.browseButton.Anchor = (AnchorStyles)ConstantTable.GetConstant(9704);
            this.browseButton.Enabled = ConstantTable.GetConstant(9708) != 0;
            this.browseButton.Font = new Font(ResourceStrings.GetString(18463), ConstantTable.GetSingle(9712), (FontStyle)ConstantTable.GetConstant(9716), (GraphicsUnit)ConstantTable.GetConstant(9720), (byte)ConstantTable.GetConstant(9724));
            this.browseButton.Location = new Point(ConstantTable.GetConstant(9728), ConstantTable.GetConstant(9732));
            this.browseButton.Name = ResourceStrings.GetString(28270);
            this.browseButton.Size = new Size(ConstantTable.GetConstant(9736), ConstantTable.GetConstant(9740));
            this.browseButton.TabIndex = ConstantTable.GetConstant(9744);
            this.browseButton.Text = ResourceStrings.GetString(28301);
            this.browseButton.UseVisualStyleBackColor = ConstantTable.GetConstant(9748) != 0;
            this.browseButton.Click += new EventHandler(this.OnExportClick);

            // numberLabel
            this.numberLabel.AutoSize = ConstantTable.GetConstant(9752) != 0;
            this.numberLabel.Font = new Font(ResourceStrings.GetString(18463), ConstantTable.GetSingle(9756), (FontStyle)ConstantTable.GetConstant(9760), (GraphicsUnit)ConstantTable.GetConstant(9764), (byte)ConstantTable.GetConstant(9768));
            this.numberLabel.Location = new Point(ConstantTable.GetConstant(9772), ConstantTable.GetConstant(9776));
            this.numberLabel.Name = ResourceStrings.GetString(28330);
            this.numberLabel.Size = new Size(ConstantTable.GetConstant(9780), ConstantTable.GetConstant(9784));
            this.numberLabel.TabIndex = ConstantTable.GetConstant(9788);
            this.numberLabel.Text = ResourceStrings.GetString(28343);

            // exportPathTextBox
            this.exportPathTextBox.Anchor = (AnchorStyles)ConstantTable.GetConstant(9792);
            this.exportPathTextBox.BorderStyle = (BorderStyle)ConstantTable.GetConstant(9796);
            this.exportPathTextBox.Font = new Font(ResourceStrings.GetString(18463), ConstantTable.GetSingle(9800), (FontStyle)ConstantTable.GetConstant(9804), (GraphicsUnit)ConstantTable.GetConstant(9808), (byte)ConstantTable.GetConstant(9812));
            this.exportPathTextBox.Location = new Point(ConstantTable.GetConstant(9816), ConstantTable.GetConstant(9820));
            this.exportPathTextBox.Name = ResourceStrings.GetString(28374);
            this.exportPathTextBox.ReadOnly = ConstantTable.GetConstant(9824) != 0;
            this.exportPathTextBox.Size = new Size(ConstantTable.GetConstant(9828), ConstantTable.GetConstant(9832));
            this.exportPathTextBox.TabIndex = ConstantTable.GetConstant(9836);

            // nameLabel
            this.nameLabel.Anchor = (AnchorStyles)ConstantTable.GetConstant(9840);
            this.nameLabel.AutoSize = ConstantTable.GetConstant(9844) != 0;
            this.nameLabel.Location = new Point(ConstantTable.GetConstant(9848), ConstantTable.GetConstant(9852));
            this.nameLabel.Name = ResourceStrings.GetString(18504);
            this.nameLabel.Size = new Size(ConstantTable.GetConstant(9856), ConstantTable.GetConstant(9860));
            this.nameLabel.TabIndex = ConstantTable.GetConstant(9864);
            this.nameLabel.Text = ResourceStrings.GetString(28395);

            // mainStatusStrip
            this.mainStatusStrip.GripStyle = (ToolStripGripStyle)ConstantTable.GetConstant(9868);
            ToolStripItem[] mainItems = new ToolStripItem[ConstantTable.GetConstant(9872)];
            mainItems[ConstantTable.GetConstant(9876)] = this.statusText;
            mainItems[ConstantTable.GetConstant(9880)] = this.timeStatus;
            mainItems[ConstantTable.GetConstant(9884)] = this.detailStatus;
            this.mainStatusStrip.Items.AddRange(mainItems);
            this.mainStatusStrip.Location = new Point(ConstantTable.GetConstant(9888), ConstantTable.GetConstant(9892));
            this.mainStatusStrip.Name = ResourceStrings.GetString(28741);
            this.mainStatusStrip.Size = new Size(ConstantTable.GetConstant(9896), ConstantTable.GetConstant(9900));
            this.mainStatusStrip.SizingGrip = ConstantTable.GetConstant(9904) != 0;
            this.mainStatusStrip.TabIndex = ConstantTable.GetConstant(9908);

            // statusText
            SetToolStripItemBackColor.Invoke(this.statusText, SystemColorsWindow.Call());
            this.statusText.Name = ResourceStrings.GetString(4037);
            this.statusText.Size = new Size(ConstantTable.GetConstant(9912), ConstantTable.GetConstant(9916));
            this.statusText.Text = ResourceStrings.GetString(25819);
            this.statusText.TextAlign = (ContentAlignment)ConstantTable.GetConstant(9920);

            // timeStatus
            this.timeStatus.Name = ResourceStrings.GetString(28764);
            this.timeStatus.Size = new Size(ConstantTable.GetConstant(9924), ConstantTable.GetConstant(9928));
            this.timeStatus.Spring = ConstantTable.GetConstant(9932) != 0;

            // detailStatus
            SetToolStripItemAutoSize.Invoke(this.detailStatus, ConstantTable.GetConstant(9936) != 0);
            this.detailStatus.Name = ResourceStrings.GetString(28807);
            this.detailStatus.Size = new Size(ConstantTable.GetConstant(9940), ConstantTable.GetConstant(9944));
            this.detailStatus.Text = ResourceStrings.GetString(23624);
            this.detailStatus.TextAlign = (ContentAlignment)ConstantTable.GetConstant(9948);
            this.detailStatus.Click += new EventHandler(this.HandleLoadComplete);

            // helpLink
            this.helpLink.Anchor = (AnchorStyles)ConstantTable.GetConstant(9952);
            this.helpLink.AutoSize = ConstantTable.GetConstant(9956) != 0;
            this.helpLink.Enabled = ConstantTable.GetConstant(9960) != 0;
            this.helpLink.Location = new Point(ConstantTable.GetConstant(9964), ConstantTable.GetConstant(9968));
            this.helpLink.Name = ResourceStrings.GetString(28836);
            this.helpLink.Size = new Size(ConstantTable.GetConstant(9972), ConstantTable.GetConstant(9976));
            this.helpLink.TabIndex = ConstantTable.GetConstant(9980);
            this.helpLink.TabStop = ConstantTable.GetConstant(9984) != 0;
            this.helpLink.Text = ResourceStrings.GetString(28859);
            this.helpLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.HandleLinkClick);

            // linksGroup
            this.linksGroup.Controls.Add(this.displayTextBox);
            this.linksGroup.Controls.Add(this.exportButton);
            this.linksGroup.Controls.Add(this.fileLabel);
            this.linksGroup.Controls.Add(this.pathLabel);
            this.linksGroup.Controls.Add(this.driveComboBox);
            this.linksGroup.Font = new Font(ResourceStrings.GetString(18463), ConstantTable.GetSingle(9988), (FontStyle)ConstantTable.GetConstant(9992), (GraphicsUnit)ConstantTable.GetConstant(9996), (byte)ConstantTable.GetConstant(10000));
            this.linksGroup.Location = new Point(ConstantTable.GetConstant(10004), ConstantTable.GetConstant(10008));
            this.linksGroup.Name = ResourceStrings.GetString(28876);
            this.linksGroup.Size = new Size(ConstantTable.GetConstant(10012), ConstantTable.GetConstant(10016));
            this.linksGroup.TabIndex = ConstantTable.GetConstant(10020);
            this.linksGroup.TabStop = ConstantTable.GetConstant(10024) != 0;
            this.linksGroup.Text = ResourceStrings.GetString(28895);

            // privacyLink
            this.privacyLink.Anchor = (AnchorStyles)ConstantTable.GetConstant(10028);
            this.privacyLink.AutoSize = ConstantTable.GetConstant(10032) != 0;
            this.privacyLink.Location = new Point(ConstantTable.GetConstant(10036), ConstantTable.GetConstant(10040));
            this.privacyLink.Name = ResourceStrings.GetString(28964);
            this.privacyLink.Size = new Size(ConstantTable.GetConstant(10044), ConstantTable.GetConstant(10048));
            this.privacyLink.TabIndex = ConstantTable.GetConstant(10052);
            this.privacyLink.TabStop = ConstantTable.GetConstant(10056) != 0;
            this.privacyLink.Text = ResourceStrings.GetString(28981);
            SetControlVisible.Invoke(this.privacyLink, ConstantTable.GetConstant(10060) != 0);
            this.privacyLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.HandleCloseLinkClick);

            // contactLink
            this.contactLink.AutoSize = ConstantTable.GetConstant(10064) != 0;
            this.contactLink.Location = new Point(ConstantTable.GetConstant(10068), ConstantTable.GetConstant(10072));
            this.contactLink.Name = ResourceStrings.GetString(28990);
            this.contactLink.Size = new Size(ConstantTable.GetConstant(10076), ConstantTable.GetConstant(10080));
            this.contactLink.TabIndex = ConstantTable.GetConstant(10084);
            this.contactLink.TabStop = ConstantTable.GetConstant(10088) != 0;
            this.contactLink.Text = ResourceStrings.GetString(29039);
            SetControlVisible.Invoke(this.contactLink, ConstantTable.GetConstant(10092) != 0);
            this.contactLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.HandleNoopLinkClick);

            // linkStatusStrip
            this.linkStatusStrip.Dock = (DockStyle)ConstantTable.GetConstant(10096);
            ToolStripItem[] linkItems = new ToolStripItem[ConstantTable.GetConstant(10100)];
            linkItems[ConstantTable.GetConstant(10104)] = this.linkStatus;
            linkItems[ConstantTable.GetConstant(10108)] = this.lastStatus;
            this.linkStatusStrip.Items.AddRange(linkItems);
            this.linkStatusStrip.Location = new Point(ConstantTable.GetConstant(10112), ConstantTable.GetConstant(10116));
            this.linkStatusStrip.Name = ResourceStrings.GetString(6943);
            this.linkStatusStrip.Size = new Size(ConstantTable.GetConstant(10120), ConstantTable.GetConstant(10124));
            this.linkStatusStrip.TabIndex = ConstantTable.GetConstant(10128);
            this.linkStatusStrip.Text = ResourceStrings.GetString(6974);

            // linkStatus
            this.linkStatus.Name = ResourceStrings.GetString(6791);
            this.linkStatus.Size = new Size(ConstantTable.GetConstant(10132), ConstantTable.GetConstant(10136));
            this.linkStatus.Text = ResourceStrings.GetString(6832);

            // lastStatus
            this.lastStatus.Name = ResourceStrings.GetString(6845);
            this.lastStatus.Size = new Size(ConstantTable.GetConstant(10140), ConstantTable.GetConstant(10144));
            this.lastStatus.Spring = ConstantTable.GetConstant(10148) != 0;
            this.lastStatus.Text = ResourceStrings.GetString(6898);
            this.lastStatus.TextAlign = (ContentAlignment)ConstantTable.GetConstant(10152);

            // form
            this.AutoScaleDimensions = new SizeF(ConstantTable.GetSingle(10156), ConstantTable.GetSingle(10160));
            this.AutoScaleMode = (AutoScaleMode)ConstantTable.GetConstant(10164);
            SetControlBackColor.Invoke(this, SystemColorsWindow.Call());
            this.ClientSize = new Size(ConstantTable.GetConstant(10168), ConstantTable.GetConstant(10172));
            this.Controls.Add(this.linkStatusStrip);
            this.Controls.Add(this.contactLink);
            this.Controls.Add(this.privacyLink);
            this.Controls.Add(this.linksGroup);
            this.Controls.Add(this.helpLink);
            this.Controls.Add(this.mainStatusStrip);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.documentGroup);
            this.Controls.Add(this.identityGroup);
            this.Controls.Add(this.browseFolderButton);
            this.FormBorderStyle = (FormBorderStyle)ConstantTable.GetConstant(10176);
            SetFormMaximizeBox.Call(this, ConstantTable.GetConstant(10180) != 0);
            this.Name = ResourceStrings.GetString(29108);
            this.SizeGripStyle = (SizeGripStyle)ConstantTable.GetConstant(10184);
            this.StartPosition = (FormStartPosition)ConstantTable.GetConstant(10188);
            this.Text = ResourceStrings.GetString(18730);
            this.FormClosed += new FormClosedEventHandler(this.HandleFormClosed);
            this.Load += new EventHandler(this.OnFormLoad);

            this.identityGroup.ResumeLayout(ConstantTable.GetConstant(10192) != 0);
            this.identityGroup.PerformLayout();
            this.documentGroup.ResumeLayout(ConstantTable.GetConstant(10196) != 0);
            this.documentGroup.PerformLayout();
            this.mainStatusStrip.ResumeLayout(ConstantTable.GetConstant(10200) != 0);
            this.mainStatusStrip.PerformLayout();
            this.linksGroup.ResumeLayout(ConstantTable.GetConstant(10204) != 0);
            this.linksGroup.PerformLayout();
            this.linkStatusStrip.ResumeLayout(ConstantTable.GetConstant(10208) != 0);
            this.linkStatusStrip.PerformLayout();
            this.ResumeLayout(ConstantTable.GetConstant(10212) != 0);
            this.PerformLayout();
        }

        #endregion
    }
}
