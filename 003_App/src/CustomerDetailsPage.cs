namespace App
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Fenrorix.Ui;
    using Wizard.UI;

    /// <summary>
    /// Wizard page that is used to get the document details (title, author, body, footer, etc.) from the user.
    /// </summary>
    public partial class CustomerDetailsPage : InternalWizardPage
    {
        
        /// <summary>
        /// The document that this page fills in.
        /// </summary>
        private readonly Document document;
        /// <summary>
        /// This is created in the constructor after InitializeComponent, which is what creates
        /// errorProvider.
        /// </summary>
        private ErrorTracker errorTracker;

        /// <summary>
        /// Creates the document details page.
        /// </summary>
        /// <param name="document">The document whose details are edited on the page.</param>
        public CustomerDetailsPage(Document document)
        {
            this.document = document;

            // required Visual Studio .NET Designer support
            this.InitializeComponent();

            // Initialize error tracker
            this.errorTracker = new ErrorTracker(this.errorProvider);
        }

        /// <summary>
        /// Occurs just before this page becomes active.
        /// </summary>
        /// <param name="e">Event details.</param>
        public override void OnSetActive(CancelEventArgs e)
        {
            // The buttons are reset on every activation, because another page may have changed
            // them.
            this.Wizard.SetWizardButtons((WizardButtons)IntConstants.GetConstant(18116));

            // Fill empty controls with the values stored for the document.
            this.FillEmptyBoxes();

            // The base call comes after the boxes are filled.
            base.OnSetActive(e);
        }

        /// <summary>
        /// Updates the wizard buttons and fills the empty boxes with the stored values.
        /// </summary>
        /// <param name="sender">Object that is calling this method.</param>
        /// <param name="e">Validation details.</param>
        private void projectTitleBox_Validating(object sender, CancelEventArgs e)
        {
            this.ValidateProject();

            // Like OnSetActive, only empty boxes are filled, so typed values are kept.
            this.FillEmptyBoxes();
        }

        /// <summary>
        /// Fills the empty boxes with the values stored for the document.
        /// </summary>
        private void FillEmptyBoxes()
        {
            if (this.authorBox.Text.Trim() == "")
                this.authorBox.Text = this.document.Store.Author;
            if (this.bodyBox.Text.Trim() == "")
                this.bodyBox.Text = this.document.Store.Body;
            if (this.headerBox.Text.Trim() == "")
                this.headerBox.Text = this.document.Store.Header;
            if (this.notesBox.Text.Trim() == "")
                this.notesBox.Text = this.document.Store.Notes;
            if (this.footerBox.Text.Trim() == "")
                this.footerBox.Text = this.document.Store.Footer;
        }

        /// <summary>
        /// Occurs when the Next button is clicked on the wizard.
        /// </summary>
        /// <param name="e">Event details.</param>
        public override void OnWizardNext(WizardPageEventArgs e)
        {
            bool isValid = this.ValidateInputs();

            if (isValid)
            {
                // set values in the document to use when finalizing the output file
                this.InitializeInfo();
                // The base call comes only after the document holds the values, so later pages see
                // them.
                base.OnWizardNext(e);
            }
            else
            {
                // Cancelling keeps the wizard on this page so the user can fill the focused field.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Initializes the information used to generate the output file.
        /// </summary>
        private void InitializeInfo()
        {
            // Text is copied as typed, with any surrounding whitespace, since the checks only trim
            // for comparison.
            this.document.Title = this.projectTitleBox.Text;
            this.document.Author = this.authorBox.Text;
            this.document.Body = this.bodyBox.Text;
            this.document.Footer = this.footerBox.Text;
        }

        /// <summary>
        /// Checks that all required fields are filled in; warns about and focuses the first missing one.
        /// </summary>
        /// <returns>True if the page holds valid input.</returns>
        public bool ValidateInputs()
        {
            // Running the Validating handlers first refreshes the error marks on the title, author
            // and footer boxes, even when a message box follows below.
            this.ValidateChildren();

            // Trim makes whitespace-only text count as missing here. The Validating handlers
            // compare with "" exactly, so "  " clears the mark on the box yet still stops the
            // page.
            if (this.projectTitleBox.Text.Trim() == "")
            {
                MessageBox.Show(this, StringResources.GetString(53772), StringResources.GetString(1597), (MessageBoxButtons)IntConstants.GetConstant(18124), (MessageBoxIcon)IntConstants.GetConstant(18128));
                this.projectTitleBox.Focus();
                return false;
            }
            else if (this.authorBox.Text.Trim() == "")
            {
                MessageBox.Show(this, StringResources.GetString(53839), StringResources.GetString(1597), (MessageBoxButtons)IntConstants.GetConstant(18136), (MessageBoxIcon)IntConstants.GetConstant(18140));
                this.authorBox.Focus();
                return false;
            }
            else if (this.headerBox.Text.Trim() == "")
            {
                MessageBox.Show(this, StringResources.GetString(53892), StringResources.GetString(1597), (MessageBoxButtons)IntConstants.GetConstant(18148), (MessageBoxIcon)IntConstants.GetConstant(18152));
                this.headerBox.Focus();
                return false;
            }
            else if (this.notesBox.Text.Trim() == "")
            {
                MessageBox.Show(this, StringResources.GetString(53959), StringResources.GetString(1597), (MessageBoxButtons)IntConstants.GetConstant(18160), (MessageBoxIcon)IntConstants.GetConstant(18164));
                this.notesBox.Focus();
                return false;
            }
            else if (this.footerBox.Text.Trim() == "")
            {
                MessageBox.Show(this, StringResources.GetString(54008), StringResources.GetString(1597), (MessageBoxButtons)IntConstants.GetConstant(18172), (MessageBoxIcon)IntConstants.GetConstant(18176));
                this.footerBox.Focus();
                return false;
            }
            else if (this.errorTracker.Count > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Sets the wizard buttons for the page.
        /// </summary>
        private void ValidateProject()
        {
            bool enabled = IntConstants.GetConstant(18196) != 0;

            if (enabled)
                this.Wizard.SetWizardButtons((WizardButtons)IntConstants.GetConstant(18200));
            else
                this.Wizard.SetWizardButtons((WizardButtons)IntConstants.GetConstant(18204));
        }

        #region Private
        /// <summary>
        /// Validating handler for ProjectTitle text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void titleBox_Validating(object sender, CancelEventArgs e)
        {
            // The event is never cancelled, so focus may leave a blank box, and only the error
            // mark shows the problem.
            this.setProjectTitleBoxValidating();
        }

        /// <summary>
        /// Handler for when the control is validated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void titleBox_Validated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Validating handler for Author text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void authorBox_Validating(object sender, CancelEventArgs e)
        {
            this.setAuthorBoxValidating();
        }

        /// <summary>
        /// Handler for when the control is validated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void authorBox_Validated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Validating handler for Footer text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void footerBox_Validating(object sender, CancelEventArgs e)
        {
            this.setFooterBoxValidating();
        }

        /// <summary>
        /// Handler for when the control is validated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void footerBox_Validated(object sender, EventArgs e)
        {
        }

        private bool setProjectTitleBoxValidating()
        {
            // The exact comparison means any text, even a single space, counts as filled.
            if (this.projectTitleBox.Text == "")
            {
                this.errorTracker.SetError(this.projectTitleBox, StringResources.GetString(54061));
                return false;
            }
            else
            {
                // An empty message removes this box's error from the tracker, so Count can drop
                // back to zero.
                this.errorTracker.SetError(this.projectTitleBox, string.Empty);
                return true;
            }
        }

        private bool setAuthorBoxValidating()
        {
            if (this.authorBox.Text == "")
            {
                this.errorTracker.SetError(this.authorBox, StringResources.GetString(54116));
                return false;
            }
            else
            {
                this.errorTracker.SetError(this.authorBox, string.Empty);
                return true;
            }
        }

        private bool setFooterBoxValidating()
        {
            if (this.footerBox.Text == "")
            {
                this.errorTracker.SetError(this.footerBox, StringResources.GetString(54159));
                return false;
            }
            else
            {
                this.errorTracker.SetError(this.footerBox, string.Empty);
                return true;
            }
        }
        #endregion Private

    }
}
