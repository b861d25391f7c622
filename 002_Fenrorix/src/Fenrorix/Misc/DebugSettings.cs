/*
 * Keeps process-wide debug settings read lazily from the fenrorix registry subkey. EnableToastLog
 * and ToastLogLocation trigger the one-time load. DisableHttps reads and writes its field
 * directly, so it holds false until one of those two has been read.
 */
using System;

namespace Fenrorix.Misc
{
  public class DebugSettings
  {
    #region fields

    private static Boolean initialized;
    /// <summary>
    /// Null means toast logging is off, and EnableToastLog is derived from that.
    /// </summary>
    private static String toastLogLocation;
    private static Boolean disableHttps;

    #endregion fields

    #region initializers

    /// <summary>
    /// Loads the registry values once per process. A missing "fenrorix" key still marks the settings
    /// loaded, leaving logging off.
    /// </summary>
    private static void initialize()
    {
      if(initialized)
      {
        return;
      }

      using(Disposables d = new Disposables())
      {
        RegistrySettings settings = d.Add(Registries.DebugSettings);
        if(!settings.TryOpenKey("fenrorix"))
        {
          toastLogLocation = null;
          initialized = true;
          return;
        }
        settings = d.Add(settings.OpenSubkey("fenrorix"));
        if(settings.ContainsKey("enable_toast_log", true))
        {
          // The path is read only when the enable_toast_log check passes, so toast_log alone does
          // not turn logging on.
          toastLogLocation = settings.Retrieve<String>("toast_log");
        }
        initialized = true;
        disableHttps = settings.Retrieve<Boolean>("disable_https", false);
      }
    }

    #endregion initializers

    #region properties

    public static Boolean EnableToastLog
    {
      get
      {
        initialize();
        return toastLogLocation != null;
      }
    }

    public static Boolean DisableHttps
    {
      get
      {
        return disableHttps;
      }
      set
      {
        // A value set before loading may be overwritten by disable_https once the subkey is read.
        disableHttps = value;
      }
    }

    public static String ToastLogLocation
    {
      get
      {
        initialize();
        return toastLogLocation;
      }
    }

    #endregion properties
  }
}
