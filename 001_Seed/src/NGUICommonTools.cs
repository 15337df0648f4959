/*
 * Shared click-throttle time and delay that NGUIButtonEvent reads and advances.
 */
using UnityEngine;

class NGUICommonTools
{
    public static float sNextClickTime = sClickDelayTime;

    public const float sClickDelayTime = 0.3f;
}
