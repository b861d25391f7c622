namespace Fenrorix.Ui
{
    /// <summary>A method without arguments run on the UI thread (Control.Invoke and the like).</summary>
    public delegate void InvokeDelegate();
}
