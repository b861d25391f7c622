using System;
namespace App {
/// <summary>
/// Non-modal dialog: ShowSetup uses Show, so the caller keeps running and learns of a cancel only
/// through the callback.
/// </summary>
public class MainForm5:System.Windows.Forms.Form {
 Fenrorix.Util.Callback callback;
 System.Windows.Forms.Label messageLabel;
 System.Windows.Forms.Button cancelButton;
 System.ComponentModel.IContainer components=null;
 public MainForm5(Fenrorix.Util.Callback callback) {  this.callback=callback;
 InitializeComponent();  }
 public void ShowSetup() { Show(); }
 /// <summary>
 /// Runs the callback on every click; nothing here closes or hides the form.
 /// </summary>
 void cancelButton_Click(object sender,System.EventArgs e) { callback();  }
 protected override void Dispose( bool disposing) { if(disposing?components!=null:IntConstants.GetConstant(17192)!=0) {components.Dispose();}
 base.Dispose(disposing); }
 void InitializeComponent() {  messageLabel=new System.Windows.Forms.Label();
 cancelButton=new System.Windows.Forms.Button(); SuspendLayout();
 messageLabel.AutoSize=IntConstants.GetConstant(17196)!=0;
 messageLabel.Location=new System.Drawing.Point(IntConstants.GetConstant(17200),IntConstants.GetConstant(17204));
 messageLabel.Name=StringResources.GetString(2162);
 messageLabel.Size=new System.Drawing.Size(IntConstants.GetConstant(17208),IntConstants.GetConstant(17212));
 messageLabel.TabIndex=IntConstants.GetConstant(17216);
 messageLabel.Text=StringResources.GetString(51782);
 cancelButton.DialogResult=(System.Windows.Forms.DialogResult)IntConstants.GetConstant(17220);
 cancelButton.Location=new System.Drawing.Point(IntConstants.GetConstant(17224),IntConstants.GetConstant(17228));
 cancelButton.Name=StringResources.GetString(2589);
 cancelButton.Size=new System.Drawing.Size(IntConstants.GetConstant(17232),IntConstants.GetConstant(17236));
 cancelButton.TabIndex=IntConstants.GetConstant(17240);
 cancelButton.Text=StringResources.GetString(2614);
 cancelButton.UseVisualStyleBackColor=IntConstants.GetConstant(17244)!=0;
 cancelButton.Click+=new System.EventHandler(cancelButton_Click);
 AutoScaleDimensions=new System.Drawing.SizeF(IntConstants.GetFloat(17248),IntConstants.GetFloat(17252));
 AutoScaleMode=(System.Windows.Forms.AutoScaleMode)IntConstants.GetConstant(17256);
 CancelButton=cancelButton;
 ClientSize=new System.Drawing.Size(IntConstants.GetConstant(17260),IntConstants.GetConstant(17264));
 Controls.Add(cancelButton);
 Controls.Add(messageLabel);
 FormBorderStyle=(System.Windows.Forms.FormBorderStyle)IntConstants.GetConstant(17268);
 MaximizeBox=IntConstants.GetConstant(17272)!=0;
 MinimizeBox=IntConstants.GetConstant(17276)!=0;
 Name=StringResources.GetString(51877);
 ShowIcon=IntConstants.GetConstant(17280)!=0;
 SizeGripStyle=(System.Windows.Forms.SizeGripStyle)IntConstants.GetConstant(17284);
 StartPosition=(System.Windows.Forms.FormStartPosition)IntConstants.GetConstant(17288);
 Text=StringResources.GetString(1597);
 ResumeLayout(IntConstants.GetConstant(17292)!=0);
 PerformLayout(); }
}
}
