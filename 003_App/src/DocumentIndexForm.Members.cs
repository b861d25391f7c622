using System;
using System.Threading;

namespace App
{
    /// <summary>
    /// The other half of DocumentIndexForm: the search and the state of the controls.
    /// </summary>
    public partial class DocumentIndexForm
    {
        /// <summary>
        /// The controls follow the session: searching needs a signed-in connection and no search
        /// running, and the login link is offered while signed out.
        /// </summary>
        private void RefreshControls()
        {
            loginLink.Enabled = loginLinkEnabled && !isLoggedIn;
            searchButton.Enabled = isLoggedIn && !isLoading;
            UseWaitCursor = isLoading;
        }

        /// <summary>
        /// Looks up the number in the box on a worker thread; the indexes come back through
        /// OnIndexesLoaded.
        /// </summary>
        private void OnSearchClick(object sender, EventArgs args)
        {
            Fenrorix.SocialSecurity.Ssn ssn = new Fenrorix.SocialSecurity.Ssn(ssnTextBox.Text);
            currentSsn = ssn;
            isLoading = true;
            UpdateUi();
            IndexLoader loader = new IndexLoader { connection = connection, searchSsn = ssn, owner = this };
            Program.StartThread(searchButton.Name, new ThreadStart(loader.Execute));
        }
    }
}
