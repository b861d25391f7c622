// Proxy classes of the pages and forms whose targets are not in this branch yet: members of
// Program and App.Properties.Resources (app1's part of 003) and of the library's services
// (FenrorixServices, FenrorixState, EreConnection). Same rules as Proxies.Pages.cs.
using System;
using System.Windows.Forms;

namespace App
{
    internal static class InstanceHolder130
    {
        public static bool Invoke(PasscodePage page) { return page.TempPasscodeSuccessful; }
    }

    internal static class DeliveryWindow
    {
        public static System.Drawing.Icon Invoke() { return Properties.Resources.ApplicationIcon; }
        public static System.Drawing.Icon Call() { return Invoke(); }
    }
}
