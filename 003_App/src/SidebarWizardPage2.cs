using System; using Wizard.UI;namespace App {
public class SidebarWizardPage2:ExternalWizardPage {
 System.Windows.Forms.Label messageLabel;
 System.ComponentModel.IContainer components=null;
 public SidebarWizardPage2() {  InitializeComponent();  }
 /// <summary>
 /// Sets the wizard's buttons each time this page becomes active, so earlier pages' button states
 /// do not carry over.
 /// </summary>
 void SidebarWizardPage2_SetActive(object sender,System.ComponentModel.CancelEventArgs e) { SetWizardButtons((Wizard.UI.WizardButtons)IntConstants.GetConstant(17372)); }
 protected override void Dispose( bool disposing) { if(disposing?components!=null:IntConstants.GetConstant(17376)!=0) {components.Dispose();}
 base.Dispose(disposing); }
 void InitializeComponent() {  messageLabel=new System.Windows.Forms.Label(); SuspendLayout();
 messageLabel.Location=new System.Drawing.Point(IntConstants.GetConstant(17380),IntConstants.GetConstant(17384));
 messageLabel.Name=StringResources.GetString(2162);
 messageLabel.Size=new System.Drawing.Size(IntConstants.GetConstant(17388),IntConstants.GetConstant(17392));
 messageLabel.TabIndex=IntConstants.GetConstant(17396);
 messageLabel.Text=StringResources.GetString(51992);
 messageLabel.TextAlign=(System.Drawing.ContentAlignment)IntConstants.GetConstant(17400);
 Controls.Add(messageLabel);
 Name=StringResources.GetString(52358);
 SetActive+=new System.ComponentModel.CancelEventHandler(SidebarWizardPage2_SetActive);
 Controls.SetChildIndex(Sidebar,IntConstants.GetConstant(17404));
 Controls.SetChildIndex(messageLabel,IntConstants.GetConstant(17408));
 ResumeLayout(IntConstants.GetConstant(17412)!=0); }
}
}
