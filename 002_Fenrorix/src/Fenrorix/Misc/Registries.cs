using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Fenrorix.Misc
{
  /// <summary>
  /// Registry places the library reads from.
  /// </summary>
  public static class Registries
  {
    /// <summary>
    /// HKEY_CURRENT_USER\Software, which holds the "fenrorix" debug key. The caller disposes it.
    /// </summary>
    public static RegistrySettings DebugSettings
    {
      get { return new RegistrySettings(Registry.CurrentUser.CreateSubKey("Software")); }
    }
  }

  /// <summary>
  /// Disposes everything added to it, last added first.
  /// </summary>
  public class Disposables : IDisposable
  {
    private readonly List<IDisposable> items = new List<IDisposable>();

    public T Add<T>(T item) where T : IDisposable
    {
      items.Add(item);
      return item;
    }

    public void Dispose()
    {
      for (int i = items.Count - 1; i >= 0; i--)
        items[i].Dispose();
      items.Clear();
    }
  }
}
