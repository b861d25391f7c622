using App;
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace App
{
    /// <summary>
    /// Modal prompt that records whether stored login details are reused or new ones are entered;
    /// the caller reads the two flags after the dialog closes.
    /// </summary>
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
            // Both flags get their starting values here, so a cancelled dialog leaves them as set
            // now.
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
                InstanceHolder070.Call(components);
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            htmlPanel = SingletonHolder033.Invoke();
            usePreviousButton = SingletonHolder056.Invoke();
            enterNewButton = SingletonHolder056.Invoke();
            cancelButton = SingletonHolder056.Invoke();
            StaticHolder069.Invoke(this);

            //HTMLPanel properties
            Holder030.Call(htmlPanel, (AnchorStyles)IntConstants.GetConstant(5060));
            InstanceHolder082.Call(htmlPanel, IntConstants.GetConstant(5064) != 0);
            InstanceHolder39.Call(htmlPanel, new Size(IntConstants.GetConstant(5068), IntConstants.GetConstant(5072)));
            TimeSheet.Call(htmlPanel, IntConstants.GetConstant(5076) != 0);
            ProtectedInstanceHolder78.Call(htmlPanel, IntConstants.GetConstant(5080) != 0);
            SlateHolder.Call(htmlPanel, StaticHolder011.Invoke());
            InstanceHolder0242.Call(htmlPanel, null);
            ProtectedInstanceHolder56.Call(htmlPanel, StaticHolder065.Invoke());
            InstanceHolder0522.Call(htmlPanel, new Point(IntConstants.GetConstant(5084), IntConstants.GetConstant(5088)));
            Holder096.Call(htmlPanel, StringResources.GetString(15731));
            SharedHolder110.Call(htmlPanel, new Size(IntConstants.GetConstant(5092), IntConstants.GetConstant(5096)));
            InstanceHolder1142.Call(htmlPanel, IntConstants.GetConstant(5100));
            SingletonHolder26.Call(htmlPanel, StringResources.GetString(15501));

            // usePreviousButton properties
            Holder030.Call(usePreviousButton, (AnchorStyles)IntConstants.GetConstant(5104));
            InstanceHolder0522.Call(usePreviousButton, new Point(IntConstants.GetConstant(5108), IntConstants.GetConstant(5112)));
            Holder096.Call(usePreviousButton, StringResources.GetString(15772));
            SharedHolder110.Call(usePreviousButton, new Size(IntConstants.GetConstant(5116), IntConstants.GetConstant(5120)));
            InstanceHolder1142.Call(usePreviousButton, IntConstants.GetConstant(5124));
            SingletonHolder26.Call(usePreviousButton, StringResources.GetString(15807));
            ProtectedInstanceHolder44.Call(usePreviousButton, IntConstants.GetConstant(5128) != 0);
            UnitConverter.Call(usePreviousButton, new EventHandler(this.usePreviousButton_Click));

            // enterNewButton properties
            Holder030.Call(enterNewButton, (AnchorStyles)IntConstants.GetConstant(5132));
            InstanceHolder0522.Call(enterNewButton, new Point(IntConstants.GetConstant(5136), IntConstants.GetConstant(5140)));
            Holder096.Call(enterNewButton, StringResources.GetString(15868));
            SharedHolder110.Call(enterNewButton, new Size(IntConstants.GetConstant(5144), IntConstants.GetConstant(5148)));
            InstanceHolder1142.Call(enterNewButton, IntConstants.GetConstant(5152));
            SingletonHolder26.Call(enterNewButton, StringResources.GetString(15897));
            ProtectedInstanceHolder44.Call(enterNewButton, IntConstants.GetConstant(5156) != 0);
            UnitConverter.Call(enterNewButton, new EventHandler(this.enterNewButton_Click));

            // cancelButton properties
            Holder030.Call(cancelButton, (AnchorStyles)IntConstants.GetConstant(5160));
            InstanceHolder015.Call(cancelButton, (DialogResult)IntConstants.GetConstant(5164));
            InstanceHolder0522.Call(cancelButton, new Point(IntConstants.GetConstant(5168), IntConstants.GetConstant(5172)));
            Holder096.Call(cancelButton, StringResources.GetString(2589));
            SharedHolder110.Call(cancelButton, new Size(IntConstants.GetConstant(5176), IntConstants.GetConstant(5180)));
            InstanceHolder1142.Call(cancelButton, IntConstants.GetConstant(5184));
            SingletonHolder26.Call(cancelButton, StringResources.GetString(2614));
            ProtectedInstanceHolder44.Call(cancelButton, IntConstants.GetConstant(5188) != 0);
            UnitConverter.Call(cancelButton, new EventHandler(this.cancelButton_Click));

            // Form properties
            InstanceHolder0210.Invoke(this, new SizeF(IntConstants.GetFloat(5192), IntConstants.GetFloat(5196)));
            GaleHolder.Invoke(this, (AutoScaleMode)IntConstants.GetConstant(5200));
            FenHolder.Invoke(this, cancelButton);
            DeltaHolder.Invoke(this, new Size(IntConstants.GetConstant(5204), IntConstants.GetConstant(5208)));
            InstanceHolder049.Call(SingletonHolder60.Invoke(this), cancelButton);
            InstanceHolder049.Call(SingletonHolder60.Invoke(this), enterNewButton);
            InstanceHolder049.Call(SingletonHolder60.Invoke(this), usePreviousButton);
            InstanceHolder049.Call(SingletonHolder60.Invoke(this), htmlPanel);
            StaticHolder024.Invoke(this, (FormBorderStyle)IntConstants.GetConstant(5212));
            XmlExporter.Invoke(this, IntConstants.GetConstant(5216) != 0);
            SingletonHolder1232.Invoke(this, IntConstants.GetConstant(5220) != 0);
            Holder096.Invoke(this, StringResources.GetString(15960));
            StaticHolder088.Invoke(this, IntConstants.GetConstant(5224) != 0);
            BastionHolder.Invoke(this, (FormStartPosition)IntConstants.GetConstant(5228));
            SingletonHolder26.Call(this, StringResources.GetString(15995));
            StaticHolder039.Invoke(this, new EventHandler(this.CredentialsDialog_Load));
            MetricGauge.Invoke(this, IntConstants.GetConstant(5232) != 0);
        }

        /// <summary>
        /// The panel content is assigned again on load, after the form exists, not only during
        /// InitializeComponent.
        /// </summary>
        private void CredentialsDialog_Load(object sender, EventArgs e)
        {
            DefaultHolder111.Invoke(this, DeliveryWindow.Invoke());
            // add html to HTMLPanel
            SingletonHolder26.Call(htmlPanel, StringResources.GetString(15501));
        }

        /// <summary>
        /// Only UsePreviousCredentials is changed; EnterNewCredentials keeps its constructor value.
        /// </summary>
        private void usePreviousButton_Click(object sender, EventArgs e)
        {
            UsePreviousCredentials = IntConstants.GetConstant(5036) != 0;
            InstanceHolder232.Invoke(this, (DialogResult)IntConstants.GetConstant(5040));
        }

        private void enterNewButton_Click(object sender, EventArgs e)
        {
            EnterNewCredentials = IntConstants.GetConstant(5044) != 0;
            InstanceHolder232.Invoke(this, (DialogResult)IntConstants.GetConstant(5048));
        }

        /// <summary>
        /// No flag is touched, so the caller must check the dialog result to detect cancellation.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            InstanceHolder232.Invoke(this, (DialogResult)IntConstants.GetConstant(5052));
        }
    }
}
