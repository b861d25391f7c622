/*
 * Defines five ordered values, First to Fifth, implicitly numbered 0 to 4.
 */
namespace App
{
    public enum Stage
    {
        First,
        Second,
        Third,
        Fourth,
        Fifth
    }
}
