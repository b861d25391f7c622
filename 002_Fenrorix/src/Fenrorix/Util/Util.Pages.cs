namespace Fenrorix.Util
{
    /// <summary>A method without arguments called back when some work is done.</summary>
    public delegate void Callback();
}
