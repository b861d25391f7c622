using Wizard.UI;using System; namespace App {
public class ProgressWizardPage2:InternalWizardPage {
 System.Windows.Forms.Label statusLabel;
 System.Windows.Forms.ProgressBar progressBar;
 System.ComponentModel.IContainer components=null;
 /// <summary>
 /// The caption argument is never used; the page takes its text from resources.
 /// </summary>
 public ProgressWizardPage2(string caption) {  InitializeComponent();  }
 void ProgressWizardPage2_SetActive(object sender,System.ComponentModel.CancelEventArgs e) {  }
 /// <summary>
 /// With disposing false, components is disposed only when the looked-up constant is nonzero.
 /// </summary>
 protected override void Dispose( bool disposing) { if(disposing?components!=null:IntConstants.GetConstant(17296)!=0) {components.Dispose();}
 base.Dispose(disposing); }
 void InitializeComponent() {  statusLabel=new System.Windows.Forms.Label();
 progressBar=new System.Windows.Forms.ProgressBar(); SuspendLayout();
 Banner.Size=new System.Drawing.Size(IntConstants.GetConstant(17300),IntConstants.GetConstant(17304));
 statusLabel.Location=new System.Drawing.Point(IntConstants.GetConstant(17308),IntConstants.GetConstant(17312));
 statusLabel.Name=StringResources.GetString(51942);
 statusLabel.Size=new System.Drawing.Size(IntConstants.GetConstant(17316),IntConstants.GetConstant(17320));
 statusLabel.TabIndex=IntConstants.GetConstant(17324);
 statusLabel.Text=StringResources.GetString(2162);
 progressBar.Location=new System.Drawing.Point(IntConstants.GetConstant(17328),IntConstants.GetConstant(17332));
 progressBar.Name=StringResources.GetString(4097);
 progressBar.Size=new System.Drawing.Size(IntConstants.GetConstant(17336),IntConstants.GetConstant(17340));
 progressBar.TabIndex=IntConstants.GetConstant(17344);
 Controls.Add(progressBar);
 Controls.Add(statusLabel);
 Name=StringResources.GetString(51967);
 Size=new System.Drawing.Size(IntConstants.GetConstant(17348),IntConstants.GetConstant(17352));
 SetActive+=new System.ComponentModel.CancelEventHandler(ProgressWizardPage2_SetActive);
 Controls.SetChildIndex(statusLabel,IntConstants.GetConstant(17356));
 Controls.SetChildIndex(progressBar,IntConstants.GetConstant(17360));
 Controls.SetChildIndex(Banner,IntConstants.GetConstant(17364));
 ResumeLayout(IntConstants.GetConstant(17368)!=0); }
}
}
