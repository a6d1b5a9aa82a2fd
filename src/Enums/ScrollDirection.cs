/*
 * Scroll axes, where Vertical has the value 0 and Horizontal has the value 1.
 */
using System;

namespace CYSAREX.ControlLib.Enums
{
    [Flags]
    public enum ScrollDirection
    {
        Vertical, Horizontal
    }
}
