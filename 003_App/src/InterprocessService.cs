/*
 * Handles interprocess requests by forwarding them to Program: activation refreshes the UI and
 * exit shuts the app down.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel;

using Fenrorix;

namespace App
{
  public class InterprocessService : IFenrorixInterprocess
  {
    public InterprocessService() {}

    #region IFenrorixInterprocess Members

    public void Activate()
    {
      Program.RefreshUi();
    }

    public void Exit()
    {
      Program.Shutdown();
    }

    public string Version
    {
      // Read on each access and converted to text.
      get { return BuildInfo.AssemblyVersion.ToString(); }
    }

    #endregion
  }
}
