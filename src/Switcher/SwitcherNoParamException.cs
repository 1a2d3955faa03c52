/*
 * Exception carrying only a message text for switcher errors.
 */
using System;

namespace SyriZa.Switcher
{
    public class SwitcherNoParamException : Exception
    {
        public SwitcherNoParamException(string text) : base(text) { }
    }
}
