/*
 * Defines four ordered values, First to Fourth, implicitly numbered 0 to 3.
 */
namespace App
{
    public enum Phase
    {
        First,
        Second,
        Third,
        Fourth
    }
}
