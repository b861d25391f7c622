namespace Fenrorix.Util
{
    public delegate void Callback();
}
