/*
 * Six single-bit flags that combine with bitwise OR, plus None and All.
 */
using System;

namespace App.Xml
{
    [Flags]
    internal enum FeatureFlags
    {
        None = 0,
        First = 1,
        Second = 2,
        Third = 4,
        Fourth = 8,
        Fifth = 16,
        Sixth = 32,
        /// <summary>
        /// 63 is 1+2+4+8+16+32, so every flag above is set.
        /// </summary>
        All = 63,
    }
}
