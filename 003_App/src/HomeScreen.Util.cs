/*
 * Nested helpers for the form: a launch readiness flag, and the context that links LoadNews to its
 * completion callback.
 */
namespace App
{
    /// <summary>
    /// Main class for the HomeScreen form.
    /// </summary>
    public partial class MainForm
    {
        private class LaunchState
        {
            public bool IsReady;

            public LaunchState()
            {
                // The starting readiness comes from a looked-up constant, true when nonzero.
                IsReady = IntConstants.GetConstant(25464) != 0;
            }
        }

        private sealed partial class LoadContext
        {
            public Fenrorix.Event.Task<System.Xml.XmlDocument> NewsTask;
            public MainForm Owner;
        }
    }
}
