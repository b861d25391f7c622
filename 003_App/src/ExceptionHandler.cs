/*
 * Declares an internal callback type taking a sender and an exception wrapped in generic event
 * arguments.
 */
using System;


namespace App
{
    internal delegate void ExceptionHandler(System.Object sender, Fenrorix.Util.EventArgs<System.Exception> e);
}
