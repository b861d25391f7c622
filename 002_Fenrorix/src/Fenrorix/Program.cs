using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using Wizard.UI;

namespace Fenrorix
{
    /// <summary>
    /// Interface defining a CommonWizard Launch Object
    /// </summary>
    public interface IFenrorixProgramLoader
    {
        #region INTERFACE METHODS (1)

        /// <summary>
        /// Launch the desired document
        /// </summary>
        void Load();

        #endregion
    }
}
