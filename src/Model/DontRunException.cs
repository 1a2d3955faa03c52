/*
 * Exception type that carries an optional message and has no extra state.
 */
using System;

namespace SyriZa.Model
{
    internal class DontRunException : Exception
    {
        internal DontRunException() : base() { }

        internal DontRunException(string message) : base(message) { }

    }
}
