/*
 * Defines tooltip placements and trigger flags whose distinct bits combine with |.
 */
using System;

namespace LorvaTo.BootstrapTooltip
{
    public enum TooltipPlacement
    {
        Top,
        Bottom,
        Left,
        Right
    }

    [Flags]
    public enum TooltipTrigger
    {
        Hover = 1 << 0,
        Click = 1 << 1,
        Focus = 1 << 2,
        Manual = 1 << 3
    }
}
