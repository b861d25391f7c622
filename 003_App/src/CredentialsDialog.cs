/*
 * Shows a dialog with an HTML message panel and three buttons, then reports which was chosen. The
 * constructor seeds two flag properties from constants before building the controls. Each button
 * handler sets the form's DialogResult, and may set one flag, which the caller reads after the
 * dialog closes.
 */
using App;
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace App
{
    public class CredentialsDialog : Form
    {
        #region "Fields"

        private IContainer components;
        private HtmlRenderer.HtmlPanel htmlPanel;
        private Button usePreviousButton;
        private Button enterNewButton;
        private Button cancelButton;

        #endregion Fields

        public CredentialsDialog()
        {
            components = null;
            // Cancel changes neither flag, so after Cancel the caller sees these constructor
            // values.
            UsePreviousCredentials = IntConstants.GetConstant(5236) != 0;
            EnterNewCredentials = IntConstants.GetConstant(5240) != 0;
            InitializeComponent();
        }

        public bool UsePreviousCredentials { get; set; }

        public bool EnterNewCredentials { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                IDisposableDispose.Call(components);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout stays suspended from creating the controls until the last line, so the form lays
        /// out once.
        /// </summary>
        private void InitializeComponent()
        {
            htmlPanel = NewHtmlPanel.Invoke();
            usePreviousButton = NewButton.Invoke();
            enterNewButton = NewButton.Invoke();
            cancelButton = NewButton.Invoke();
            ControlSuspendLayout.Invoke(this);

            //HTMLPanel properties
            SetControlAnchor.Call(htmlPanel, (AnchorStyles)IntConstants.GetConstant(5060));
            SetHtmlPanelAutoScroll.Call(htmlPanel, IntConstants.GetConstant(5064) != 0);
            SetHtmlPanelAutoScrollMinSize.Call(htmlPanel, new Size(IntConstants.GetConstant(5068), IntConstants.GetConstant(5072)));
            SetHtmlPanelAvoidGeometryAntialias.Call(htmlPanel, IntConstants.GetConstant(5076) != 0);
            SetHtmlPanelAvoidImagesLateLoading.Call(htmlPanel, IntConstants.GetConstant(5080) != 0);
            SetControlBackColor.Call(htmlPanel, SystemColorsWindow.Invoke());
            SetHtmlPanelBaseStylesheet.Call(htmlPanel, null);
            SetControlCursor.Call(htmlPanel, CursorsIBeam.Invoke());
            SetControlLocation.Call(htmlPanel, new Point(IntConstants.GetConstant(5084), IntConstants.GetConstant(5088)));
            SetControlName.Call(htmlPanel, StringResources.GetString(15731));
            SetControlSize.Call(htmlPanel, new Size(IntConstants.GetConstant(5092), IntConstants.GetConstant(5096)));
            SetControlTabIndex.Call(htmlPanel, IntConstants.GetConstant(5100));
            SetControlText.Call(htmlPanel, StringResources.GetString(15501));

            // usePreviousButton properties
            SetControlAnchor.Call(usePreviousButton, (AnchorStyles)IntConstants.GetConstant(5104));
            SetControlLocation.Call(usePreviousButton, new Point(IntConstants.GetConstant(5108), IntConstants.GetConstant(5112)));
            SetControlName.Call(usePreviousButton, StringResources.GetString(15772));
            SetControlSize.Call(usePreviousButton, new Size(IntConstants.GetConstant(5116), IntConstants.GetConstant(5120)));
            SetControlTabIndex.Call(usePreviousButton, IntConstants.GetConstant(5124));
            SetControlText.Call(usePreviousButton, StringResources.GetString(15807));
            SetButtonBaseUseVisualStyleBackColor.Call(usePreviousButton, IntConstants.GetConstant(5128) != 0);
            AddControlClickHandler.Call(usePreviousButton, new EventHandler(this.usePreviousButton_Click));

            // enterNewButton properties
            SetControlAnchor.Call(enterNewButton, (AnchorStyles)IntConstants.GetConstant(5132));
            SetControlLocation.Call(enterNewButton, new Point(IntConstants.GetConstant(5136), IntConstants.GetConstant(5140)));
            SetControlName.Call(enterNewButton, StringResources.GetString(15868));
            SetControlSize.Call(enterNewButton, new Size(IntConstants.GetConstant(5144), IntConstants.GetConstant(5148)));
            SetControlTabIndex.Call(enterNewButton, IntConstants.GetConstant(5152));
            SetControlText.Call(enterNewButton, StringResources.GetString(15897));
            SetButtonBaseUseVisualStyleBackColor.Call(enterNewButton, IntConstants.GetConstant(5156) != 0);
            AddControlClickHandler.Call(enterNewButton, new EventHandler(this.enterNewButton_Click));

            // cancelButton properties
            SetControlAnchor.Call(cancelButton, (AnchorStyles)IntConstants.GetConstant(5160));
            SetButtonDialogResult.Call(cancelButton, (DialogResult)IntConstants.GetConstant(5164));
            SetControlLocation.Call(cancelButton, new Point(IntConstants.GetConstant(5168), IntConstants.GetConstant(5172)));
            SetControlName.Call(cancelButton, StringResources.GetString(2589));
            SetControlSize.Call(cancelButton, new Size(IntConstants.GetConstant(5176), IntConstants.GetConstant(5180)));
            SetControlTabIndex.Call(cancelButton, IntConstants.GetConstant(5184));
            SetControlText.Call(cancelButton, StringResources.GetString(2614));
            SetButtonBaseUseVisualStyleBackColor.Call(cancelButton, IntConstants.GetConstant(5188) != 0);
            AddControlClickHandler.Call(cancelButton, new EventHandler(this.cancelButton_Click));

            // Form properties
            SetContainerControlAutoScaleDimensions.Invoke(this, new SizeF(IntConstants.GetFloat(5192), IntConstants.GetFloat(5196)));
            SetContainerControlAutoScaleMode.Invoke(this, (AutoScaleMode)IntConstants.GetConstant(5200));
            SetFormCancelButton.Invoke(this, cancelButton);
            SetFormClientSize.Invoke(this, new Size(IntConstants.GetConstant(5204), IntConstants.GetConstant(5208)));
            ControlCollectionAdd.Call(ControlControls.Invoke(this), cancelButton);
            ControlCollectionAdd.Call(ControlControls.Invoke(this), enterNewButton);
            ControlCollectionAdd.Call(ControlControls.Invoke(this), usePreviousButton);
            ControlCollectionAdd.Call(ControlControls.Invoke(this), htmlPanel);
            SetFormFormBorderStyle.Invoke(this, (FormBorderStyle)IntConstants.GetConstant(5212));
            SetFormMaximizeBox.Invoke(this, IntConstants.GetConstant(5216) != 0);
            SetFormMinimizeBox.Invoke(this, IntConstants.GetConstant(5220) != 0);
            SetControlName.Invoke(this, StringResources.GetString(15960));
            SetFormShowInTaskbar.Invoke(this, IntConstants.GetConstant(5224) != 0);
            SetFormStartPosition.Invoke(this, (FormStartPosition)IntConstants.GetConstant(5228));
            SetControlText.Call(this, StringResources.GetString(15995));
            AddFormLoadHandler.Invoke(this, new EventHandler(this.CredentialsDialog_Load));
            ControlResumeLayout.Invoke(this, IntConstants.GetConstant(5232) != 0);
        }

        private void CredentialsDialog_Load(object sender, EventArgs e)
        {
            SetFormIcon.Invoke(this, ResourcesApplicationIcon.Invoke());
            // add html to HTMLPanel
            SetControlText.Call(htmlPanel, StringResources.GetString(15501));
        }

        /// <summary>
        /// Only this button's flag is written; the other keeps its constructor value.
        /// </summary>
        private void usePreviousButton_Click(object sender, EventArgs e)
        {
            UsePreviousCredentials = IntConstants.GetConstant(5036) != 0;
            SetFormDialogResult.Invoke(this, (DialogResult)IntConstants.GetConstant(5040));
        }

        private void enterNewButton_Click(object sender, EventArgs e)
        {
            EnterNewCredentials = IntConstants.GetConstant(5044) != 0;
            SetFormDialogResult.Invoke(this, (DialogResult)IntConstants.GetConstant(5048));
        }

        /// <summary>
        /// Because cancelButton is also the form's CancelButton, pressing Esc runs this handler
        /// too.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            SetFormDialogResult.Invoke(this, (DialogResult)IntConstants.GetConstant(5052));
        }
    }
}
