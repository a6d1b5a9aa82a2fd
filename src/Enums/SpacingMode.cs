/*
 * Spacing choices valued 0 to 3 in declared order, with None as 0.
 */
using System;

namespace CYSAREX.ControlLib.Enums
{
    [Flags]
    public enum SpacingMode
    {
        None, Uniform, BetweenItemsOnly, StartAndEndOnly
    }
}
