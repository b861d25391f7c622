/*
 * Declares an int-backed on/off enum and a bit-flag enum whose five options combine by bitwise OR.
 */
using System;
using System.Dynamic;
using Newtonsoft.Json;

namespace App.Xml
{
    internal enum ToggleState : int
    {
        Off = 0,
        On = 1,
    }

    [Flags]
    internal enum OptionFlags : int
    {
        None = 0,
        OptionA = 1,
        OptionB = 2,
        OptionC = 4,
        OptionD = 8,
        OptionE = 16,
        /// <summary>
        /// 31 = 1+2+4+8+16, so every option bit is set.
        /// </summary>
        AllOptions = 31,
    }
}
