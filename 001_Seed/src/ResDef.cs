/*
 * Shared resource constants: per-platform resource path fragments, a clear-resource time,
 * whitespace trim characters and the ResType kinds.
 */
using UnityEngine;

internal class ResDef
{
    public const string resMacPath = "/../../bin/res/mac/";
    public static string resAndroidPath = SysDef.persistentDataPath + "/";
    public const string resIOSPath = "/Raw/";
    public const float clearResTime = 5;
    public static char[] trim = { '\0', ' ', '\t', '\r', '\n' };

    public enum ResType
    {
        NONE = 0,
        PREFAB = 1,
        TEXTURE = 2

    }
}
