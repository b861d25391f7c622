using System;
using System.Drawing;
using System.Windows.Forms;

namespace App {
partial class ConnectionForm : System.Windows.Forms.Form {
/// <summary>
/// Builds and wires every control with layout suspended until all are added.
/// </summary>
private void InitializeComponent() {
  this.userLabel = new System.Windows.Forms.Label();
  this.ssnTextBox = new System.Windows.Forms.TextBox();
  this.ssnLabel = new System.Windows.Forms.Label();
  this.entryList = new System.Windows.Forms.ListView();
  this.nameColumn = new System.Windows.Forms.ColumnHeader();
  this.ssnColumn = new System.Windows.Forms.ColumnHeader();
  this.statusColumn = new System.Windows.Forms.ColumnHeader();
  this.dateColumn = new System.Windows.Forms.ColumnHeader();
  this.searchButton = new System.Windows.Forms.Button();
  this.hintLabel = new System.Windows.Forms.Label();
  this.helpLink = new System.Windows.Forms.LinkLabel();
  this.refreshLink = new System.Windows.Forms.LinkLabel();
  this.forgotLink = new System.Windows.Forms.LinkLabel();
  this.rememberCheckBox = new System.Windows.Forms.CheckBox();
  this.autoLoginCheckBox = new System.Windows.Forms.CheckBox();
  this.secureCheckBox = new System.Windows.Forms.CheckBox();
  this.statusStrip = new System.Windows.Forms.StatusStrip();
  this.statusMessage = new System.Windows.Forms.ToolStripStatusLabel();
  this.statusTime = new System.Windows.Forms.ToolStripStatusLabel();
  this.settingsLink = new System.Windows.Forms.LinkLabel();
  this.exitLink = new System.Windows.Forms.LinkLabel();
  this.keepOpenBox = new System.Windows.Forms.CheckBox();
  this.footerLabel = new System.Windows.Forms.Label();
  this.contactLink = new System.Windows.Forms.LinkLabel();
  this.htmlNotice = new HtmlRenderer.HtmlLabel();
  this.privacyLink = new System.Windows.Forms.LinkLabel();
  this.termsLink = new System.Windows.Forms.LinkLabel();
  this.statusStrip.SuspendLayout();
  this.SuspendLayout();
  // 
  // userLabel
  // 
  this.userLabel.AutoSize = ConstantTable.GetConstant(11020) != 0;
  this.userLabel.Location = new System.Drawing.Point(ConstantTable.GetConstant(11024), ConstantTable.GetConstant(11028));
  this.userLabel.Name = ResourceStrings.GetString(2448);
  this.userLabel.Size = new System.Drawing.Size(ConstantTable.GetConstant(11032), ConstantTable.GetConstant(11036));
  this.userLabel.TabIndex = ConstantTable.GetConstant(11040);
  this.userLabel.Text = ResourceStrings.GetString(33496);
  // 
  // ssnTextBox
  // 
  this.ssnTextBox.Location = new System.Drawing.Point(ConstantTable.GetConstant(11044), ConstantTable.GetConstant(11048));
  this.ssnTextBox.Multiline = ConstantTable.GetConstant(11052) != 0;
  this.ssnTextBox.Name = ResourceStrings.GetString(5931);
  this.ssnTextBox.ScrollBars = (System.Windows.Forms.ScrollBars)ConstantTable.GetConstant(11056);
  this.ssnTextBox.Size = new System.Drawing.Size(ConstantTable.GetConstant(11060), ConstantTable.GetConstant(11064));
  this.ssnTextBox.TabIndex = ConstantTable.GetConstant(11068);
  // 
  // ssnLabel
  // 
  this.ssnLabel.AutoSize = ConstantTable.GetConstant(11072) != 0;
  this.ssnLabel.Location = new System.Drawing.Point(ConstantTable.GetConstant(11076), ConstantTable.GetConstant(11080));
  this.ssnLabel.Name = ResourceStrings.GetString(2925);
  this.ssnLabel.Size = new System.Drawing.Size(ConstantTable.GetConstant(11084), ConstantTable.GetConstant(11088));
  this.ssnLabel.TabIndex = ConstantTable.GetConstant(11092);
  this.ssnLabel.Text = ResourceStrings.GetString(33505);
  // 
  // entryList
  // 
  this.entryList.Activation = (System.Windows.Forms.ItemActivation)ConstantTable.GetConstant(11096);
  this.entryList.Anchor = (System.Windows.Forms.AnchorStyles)ConstantTable.GetConstant(11100);
  System.Windows.Forms.ColumnHeader[] columns = new System.Windows.Forms.ColumnHeader[ConstantTable.GetConstant(11104)];
  columns[ConstantTable.GetConstant(11108)] = this.nameColumn;
  columns[ConstantTable.GetConstant(11112)] = this.ssnColumn;
  columns[ConstantTable.GetConstant(11116)] = this.statusColumn;
  columns[ConstantTable.GetConstant(11120)] = this.dateColumn;
  this.entryList.Columns.AddRange(columns);
  this.entryList.FullRowSelect = ConstantTable.GetConstant(11124) != 0;
  this.entryList.Location = new System.Drawing.Point(ConstantTable.GetConstant(11128), ConstantTable.GetConstant(11132));
  this.entryList.MultiSelect = ConstantTable.GetConstant(11136) != 0;
  this.entryList.Name = ResourceStrings.GetString(33558);
  this.entryList.Size = new System.Drawing.Size(ConstantTable.GetConstant(11140), ConstantTable.GetConstant(11144));
  this.entryList.TabIndex = ConstantTable.GetConstant(11148);
  this.entryList.UseCompatibleStateImageBehavior = ConstantTable.GetConstant(11152) != 0;
  this.entryList.View = (System.Windows.Forms.View)ConstantTable.GetConstant(11156);
  this.entryList.ItemActivate += new System.EventHandler(this.OnPlaceholderClicked);
  this.entryList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnEntryListMouseUp);
  // 
  // nameColumn
  // 
  this.nameColumn.Text = ResourceStrings.GetString(33603);
  this.nameColumn.Width = ConstantTable.GetConstant(11160);
  // 
  // ssnColumn
  // 
  this.ssnColumn.Text = ResourceStrings.GetString(146);
  this.ssnColumn.Width = ConstantTable.GetConstant(11164);
  // 
  // statusColumn
  // 
  this.statusColumn.Text = ResourceStrings.GetString(33610);
  this.statusColumn.Width = ConstantTable.GetConstant(11168);
  // 
  // dateColumn
  // 
  this.dateColumn.Text = ResourceStrings.GetString(13509);
  this.dateColumn.Width = ConstantTable.GetConstant(11172);
  // 
  // searchButton
  // 
  this.searchButton.Location = new System.Drawing.Point(ConstantTable.GetConstant(11176), ConstantTable.GetConstant(11180));
  this.searchButton.Name = ResourceStrings.GetString(33619);
  this.searchButton.Size = new System.Drawing.Size(ConstantTable.GetConstant(11184), ConstantTable.GetConstant(11188));
  this.searchButton.TabIndex = ConstantTable.GetConstant(11192);
  this.searchButton.Text = ResourceStrings.GetString(33644);
  this.searchButton.UseVisualStyleBackColor = ConstantTable.GetConstant(11196) != 0;
  this.searchButton.Click += new System.EventHandler(this.OnSearchButtonClick);
  // 
  // hintLabel
  // 
  this.hintLabel.AutoSize = ConstantTable.GetConstant(11200) != 0;
  this.hintLabel.Location = new System.Drawing.Point(ConstantTable.GetConstant(11204), ConstantTable.GetConstant(11208));
  this.hintLabel.Name = ResourceStrings.GetString(4037);
  this.hintLabel.Size = new System.Drawing.Size(ConstantTable.GetConstant(11212), ConstantTable.GetConstant(11216));
  this.hintLabel.TabIndex = ConstantTable.GetConstant(11220);
  this.hintLabel.Text = ResourceStrings.GetString(6503);
  // 
  // helpLink
  // 
  this.helpLink.AutoSize = ConstantTable.GetConstant(11224) != 0;
  this.helpLink.Location = new System.Drawing.Point(ConstantTable.GetConstant(11228), ConstantTable.GetConstant(11232));
  this.helpLink.Name = ResourceStrings.GetString(6530);
  this.helpLink.Size = new System.Drawing.Size(ConstantTable.GetConstant(11236), ConstantTable.GetConstant(11240));
  this.helpLink.TabIndex = ConstantTable.GetConstant(11244);
  this.helpLink.TabStop = ConstantTable.GetConstant(11248) != 0;
  this.helpLink.Text = ResourceStrings.GetString(6549);
  this.helpLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLoginLinkClicked);
  // 
  // refreshLink
  // 
  this.refreshLink.Anchor = (System.Windows.Forms.AnchorStyles)ConstantTable.GetConstant(11252);
  this.refreshLink.AutoSize = ConstantTable.GetConstant(11256) != 0;
  this.refreshLink.Location = new System.Drawing.Point(ConstantTable.GetConstant(11260), ConstantTable.GetConstant(11264));
  this.refreshLink.Name = ResourceStrings.GetString(33657);
  this.refreshLink.Size = new System.Drawing.Size(ConstantTable.GetConstant(11268), ConstantTable.GetConstant(11272));
  this.refreshLink.TabIndex = ConstantTable.GetConstant(11276);
  this.refreshLink.TabStop = ConstantTable.GetConstant(11280) != 0;
  this.refreshLink.Text = ResourceStrings.GetString(33698);
  this.refreshLink.Visible = ConstantTable.GetConstant(11284) != 0;
  this.refreshLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnStartLoginClicked);
  // 
  // forgotLink
  // 
  this.forgotLink.Anchor = (System.Windows.Forms.AnchorStyles)ConstantTable.GetConstant(11288);
  this.forgotLink.AutoSize = ConstantTable.GetConstant(11292) != 0;
  this.forgotLink.Location = new System.Drawing.Point(ConstantTable.GetConstant(11296), ConstantTable.GetConstant(11300));
  this.forgotLink.Name = ResourceStrings.GetString(33713);
  this.forgotLink.Size = new System.Drawing.Size(ConstantTable.GetConstant(11304), ConstantTable.GetConstant(11308));
  this.forgotLink.TabIndex = ConstantTable.GetConstant(11312);
  this.forgotLink.TabStop = ConstantTable.GetConstant(11316) != 0;
  this.forgotLink.Text = ResourceStrings.GetString(33748);
  this.forgotLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnHelpLinkClicked);
  // 
  // rememberCheckBox
  // 
  this.rememberCheckBox.AutoSize = ConstantTable.GetConstant(11320) != 0;
  this.rememberCheckBox.Location = new System.Drawing.Point(ConstantTable.GetConstant(11324), ConstantTable.GetConstant(11328));
  this.rememberCheckBox.Name = ResourceStrings.GetString(33777);
  this.rememberCheckBox.Size = new System.Drawing.Size(ConstantTable.GetConstant(11332), ConstantTable.GetConstant(11336));
  this.rememberCheckBox.TabIndex = ConstantTable.GetConstant(11340);
  this.rememberCheckBox.Text = ResourceStrings.GetString(33840);
  this.rememberCheckBox.UseVisualStyleBackColor = ConstantTable.GetConstant(11344) != 0;
  this.rememberCheckBox.CheckedChanged += new System.EventHandler(this.OnSaveRememberSetting);
  // 
  // autoLoginCheckBox
  // 
  this.autoLoginCheckBox.AutoSize = ConstantTable.GetConstant(11348) != 0;
  this.autoLoginCheckBox.Location = new System.Drawing.Point(ConstantTable.GetConstant(11352), ConstantTable.GetConstant(11356));
  this.autoLoginCheckBox.Name = ResourceStrings.GetString(33903);
  this.autoLoginCheckBox.Size = new System.Drawing.Size(ConstantTable.GetConstant(11360), ConstantTable.GetConstant(11364));
  this.autoLoginCheckBox.TabIndex = ConstantTable.GetConstant(11368);
  this.autoLoginCheckBox.Text = ResourceStrings.GetString(33970);
  this.autoLoginCheckBox.UseVisualStyleBackColor = ConstantTable.GetConstant(11372) != 0;
  this.autoLoginCheckBox.CheckedChanged += new System.EventHandler(this.OnAutoSubmitChanged);
  // 
  // secureCheckBox
  // 
  this.secureCheckBox.AutoSize = ConstantTable.GetConstant(11376) != 0;
  this.secureCheckBox.Location = new System.Drawing.Point(ConstantTable.GetConstant(11380), ConstantTable.GetConstant(11384));
  this.secureCheckBox.Name = ResourceStrings.GetString(34037);
  this.secureCheckBox.Size = new System.Drawing.Size(ConstantTable.GetConstant(11388), ConstantTable.GetConstant(11392));
  this.secureCheckBox.TabIndex = ConstantTable.GetConstant(11396);
  this.secureCheckBox.Text = ResourceStrings.GetString(34118);
  this.secureCheckBox.UseVisualStyleBackColor = ConstantTable.GetConstant(11400) != 0;
  this.secureCheckBox.CheckedChanged += new System.EventHandler(this.OnShowDetailsChanged);
  // 
  // statusStrip
  // 
  this.statusStrip.Dock = (System.Windows.Forms.DockStyle)ConstantTable.GetConstant(11404);
  System.Windows.Forms.ToolStripItem[] statusItems = new System.Windows.Forms.ToolStripItem[ConstantTable.GetConstant(11408)];
  statusItems[ConstantTable.GetConstant(11412)] = this.statusMessage;
  statusItems[ConstantTable.GetConstant(11416)] = this.statusTime;
  this.statusStrip.Items.AddRange(statusItems);
  this.statusStrip.Location = new System.Drawing.Point(ConstantTable.GetConstant(11420), ConstantTable.GetConstant(11424));
  this.statusStrip.Name = ResourceStrings.GetString(6943);
  this.statusStrip.Size = new System.Drawing.Size(ConstantTable.GetConstant(11428), ConstantTable.GetConstant(11432));
  this.statusStrip.TabIndex = ConstantTable.GetConstant(11436);
  this.statusStrip.Text = ResourceStrings.GetString(6974);
  // 
  // statusMessage
  // 
  this.statusMessage.Name = ResourceStrings.GetString(6791);
  this.statusMessage.Size = new System.Drawing.Size(ConstantTable.GetConstant(11440), ConstantTable.GetConstant(11444));
  this.statusMessage.Text = ResourceStrings.GetString(6832);
  // 
  // statusTime
  // 
  this.statusTime.Name = ResourceStrings.GetString(6845);
  this.statusTime.Size = new System.Drawing.Size(ConstantTable.GetConstant(11448), ConstantTable.GetConstant(11452));
  this.statusTime.Text = ResourceStrings.GetString(6898);
  // 
  // settingsLink
  // 
  this.settingsLink.Anchor = (System.Windows.Forms.AnchorStyles)ConstantTable.GetConstant(11456);
  this.settingsLink.AutoSize = ConstantTable.GetConstant(11460) != 0;
  this.settingsLink.Location = new System.Drawing.Point(ConstantTable.GetConstant(11464), ConstantTable.GetConstant(11468));
  this.settingsLink.Name = ResourceStrings.GetString(34209);
  this.settingsLink.Size = new System.Drawing.Size(ConstantTable.GetConstant(11472), ConstantTable.GetConstant(11476));
  this.settingsLink.TabIndex = ConstantTable.GetConstant(11480);
  this.settingsLink.TabStop = ConstantTable.GetConstant(11484) != 0;
  this.settingsLink.Text = ResourceStrings.GetString(28859);
  this.settingsLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnCreditsLinkClicked);
  // 
  // exitLink
  // 
  this.exitLink.Anchor = (System.Windows.Forms.AnchorStyles)ConstantTable.GetConstant(11488);
  this.exitLink.AutoSize = ConstantTable.GetConstant(11492) != 0;
  this.exitLink.Location = new System.Drawing.Point(ConstantTable.GetConstant(11496), ConstantTable.GetConstant(11500));
  this.exitLink.Name = ResourceStrings.GetString(34234);
  this.exitLink.Size = new System.Drawing.Size(ConstantTable.GetConstant(11504), ConstantTable.GetConstant(11508));
  this.exitLink.TabIndex = ConstantTable.GetConstant(11512);
  this.exitLink.TabStop = ConstantTable.GetConstant(11516) != 0;
  this.exitLink.Text = ResourceStrings.GetString(34287);
  this.exitLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnOptionsLinkClicked);
  // 
  // keepOpenBox
  // 
  this.keepOpenBox.AutoSize = ConstantTable.GetConstant(11520) != 0;
  this.keepOpenBox.Location = new System.Drawing.Point(ConstantTable.GetConstant(11524), ConstantTable.GetConstant(11528));
  this.keepOpenBox.Name = ResourceStrings.GetString(34336);
  this.keepOpenBox.Size = new System.Drawing.Size(ConstantTable.GetConstant(11532), ConstantTable.GetConstant(11536));
  this.keepOpenBox.TabIndex = ConstantTable.GetConstant(11540);
  this.keepOpenBox.Text = ResourceStrings.GetString(34399);
  this.keepOpenBox.UseVisualStyleBackColor = ConstantTable.GetConstant(11544) != 0;
  this.keepOpenBox.CheckedChanged += new System.EventHandler(this.OnKeepOpenChanged);
  // 
  // footerLabel
  // 
  this.footerLabel.Location = new System.Drawing.Point(ConstantTable.GetConstant(11548), ConstantTable.GetConstant(11552));
  this.footerLabel.Name = ResourceStrings.GetString(2162);
  this.footerLabel.Size = new System.Drawing.Size(ConstantTable.GetConstant(11556), ConstantTable.GetConstant(11560));
  this.footerLabel.TabIndex = ConstantTable.GetConstant(11564);
  this.footerLabel.Text = ResourceStrings.GetString(6452);
  // 
  // contactLink
  // 
  this.contactLink.AutoSize = ConstantTable.GetConstant(11568) != 0;
  this.contactLink.Location = new System.Drawing.Point(ConstantTable.GetConstant(11572), ConstantTable.GetConstant(11576));
  this.contactLink.Name = ResourceStrings.GetString(34456);
  this.contactLink.Size = new System.Drawing.Size(ConstantTable.GetConstant(11580), ConstantTable.GetConstant(11584));
  this.contactLink.TabIndex = ConstantTable.GetConstant(11588);
  this.contactLink.TabStop = ConstantTable.GetConstant(11592) != 0;
  this.contactLink.Text = ResourceStrings.GetString(34497);
  this.contactLink.Visible = ConstantTable.GetConstant(11596) != 0;
  // 
  // htmlNotice
  // 
  this.htmlNotice.AutoSize = ConstantTable.GetConstant(11600) != 0;
  this.htmlNotice.BackColor = System.Drawing.Color.Transparent;
  this.htmlNotice.BaseStylesheet = null;
  this.htmlNotice.Location = new System.Drawing.Point(ConstantTable.GetConstant(11604), ConstantTable.GetConstant(11608));
  this.htmlNotice.Name = ResourceStrings.GetString(34554);
  this.htmlNotice.Size = new System.Drawing.Size(ConstantTable.GetConstant(11612), ConstantTable.GetConstant(11616));
  this.htmlNotice.TabIndex = ConstantTable.GetConstant(11620);
  this.htmlNotice.Text = ResourceStrings.GetString(34583);
  this.htmlNotice.LinkClicked += new System.EventHandler<HtmlRenderer.Entities.HtmlLinkClickedEventArgs>(this.OnHtmlLinkClicked);
  // 
  // privacyLink
  // 
  this.privacyLink.Anchor = (System.Windows.Forms.AnchorStyles)ConstantTable.GetConstant(11624);
  this.privacyLink.AutoSize = ConstantTable.GetConstant(11628) != 0;
  this.privacyLink.Location = new System.Drawing.Point(ConstantTable.GetConstant(11632), ConstantTable.GetConstant(11636));
  this.privacyLink.Name = ResourceStrings.GetString(34781);
  this.privacyLink.Size = new System.Drawing.Size(ConstantTable.GetConstant(11640), ConstantTable.GetConstant(11644));
  this.privacyLink.TabIndex = ConstantTable.GetConstant(11648);
  this.privacyLink.TabStop = ConstantTable.GetConstant(11652) != 0;
  this.privacyLink.Text = ResourceStrings.GetString(34814);
  this.privacyLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLicenseLinkClicked);
  // 
  // termsLink
  // 
  this.termsLink.AutoSize = ConstantTable.GetConstant(11656) != 0;
  this.termsLink.Location = new System.Drawing.Point(ConstantTable.GetConstant(11660), ConstantTable.GetConstant(11664));
  this.termsLink.Name = ResourceStrings.GetString(34841);
  this.termsLink.Size = new System.Drawing.Size(ConstantTable.GetConstant(11668), ConstantTable.GetConstant(11672));
  this.termsLink.TabIndex = ConstantTable.GetConstant(11676);
  this.termsLink.TabStop = ConstantTable.GetConstant(11680) != 0;
  this.termsLink.Text = ResourceStrings.GetString(34864);
  this.termsLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnDocsLinkClicked);
  // 
  // ConnectionForm
  // 
  this.AutoScaleDimensions = new System.Drawing.SizeF(ConstantTable.GetFloatConstant(11684), ConstantTable.GetFloatConstant(11688));
  this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)ConstantTable.GetConstant(11692);
  this.ClientSize = new System.Drawing.Size(ConstantTable.GetConstant(11696), ConstantTable.GetConstant(11700));
  this.Controls.Add(this.termsLink);
  this.Controls.Add(this.privacyLink);
  this.Controls.Add(this.htmlNotice);
  this.Controls.Add(this.contactLink);
  this.Controls.Add(this.footerLabel);
  this.Controls.Add(this.keepOpenBox);
  this.Controls.Add(this.exitLink);
  this.Controls.Add(this.settingsLink);
  this.Controls.Add(this.statusStrip);
  this.Controls.Add(this.secureCheckBox);
  this.Controls.Add(this.autoLoginCheckBox);
  this.Controls.Add(this.rememberCheckBox);
  this.Controls.Add(this.forgotLink);
  this.Controls.Add(this.refreshLink);
  this.Controls.Add(this.helpLink);
  this.Controls.Add(this.hintLabel);
  this.Controls.Add(this.searchButton);
  this.Controls.Add(this.entryList);
  this.Controls.Add(this.ssnLabel);
  this.Controls.Add(this.ssnTextBox);
  this.Controls.Add(this.userLabel);
  this.MaximizeBox = ConstantTable.GetConstant(11704) != 0;
  this.Name = ResourceStrings.GetString(34879);
  this.StartPosition = (System.Windows.Forms.FormStartPosition)ConstantTable.GetConstant(11708);
  this.Text = ResourceStrings.GetString(34926);
  this.Disposed += new System.EventHandler(this.OnCallbackDisposed);
  this.Activated += new System.EventHandler(this.OnWindowActivated);
  this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
  this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
  this.Load += new System.EventHandler(this.OnLoadForm);
  this.statusStrip.ResumeLayout(ConstantTable.GetConstant(11712) != 0);
  this.statusStrip.PerformLayout();
  this.ResumeLayout(ConstantTable.GetConstant(11716) != 0);
  this.PerformLayout();
}
}
}
