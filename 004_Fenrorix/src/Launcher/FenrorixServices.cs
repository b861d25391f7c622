/*
 * Declares a launcher class that has no members of its own.
 */
using System.ServiceProcess;

namespace Fenrorix.Launcher
{
    class FenrorixServices
    {
    }
}
