/*
 * Answers feature, setting, mode and passcode queries for the app; every method here returns false
 * whatever its argument, and the class keeps no state.
 */
using System.Windows.Forms;
using Wizard.UI;
using HtmlRenderer;

namespace App
{
  internal class FeatureFlags
  {
    public FeatureFlags()
    {
    }

    public bool IsEnabled()
    {
      return false;
    }

    public bool HasSetting(string text)
    {
      return false;
    }

    public bool IsSettingOn(string text)
    {
      return false;
    }

    public bool IsModeActive(InstallMode mode)
    {
      return false;
    }

    /// <summary>
    /// No passcode is ever accepted: the argument is ignored and false comes back.
    /// </summary>
    public bool CheckTempPasscode(string passcode)
    {
      return false;
    }

    public bool ResolveCommand(string passcode)
    {
      return false;
    }

    public bool UpdatePhoneNumber(InstallMode mode)
    {
      return false;
    }
  }
}
