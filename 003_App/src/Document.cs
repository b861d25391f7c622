/*
 * Holds a document's four text fields alongside a settings object, which is created with each
 * document and can be replaced through the Store property.
 */
#region Using Directives


using System.Windows.Forms;
using static Fenrorix.Common;

#endregion


namespace App
{
    public class Document
    {
        #region members

        private AppSettings store;

        public string Title;

        public string Author;
        public string Body;
        public string Footer;

        #endregion

        #region construction

        public Document()
        {
            store = new AppSettings();
        }

        #endregion

        #region Properties

        public AppSettings Store
        {
            get { return store; }
            // Accepts any value, including null, and replaces the instance the constructor made.
            set { store = value; }
        }

        #endregion
    }
}
