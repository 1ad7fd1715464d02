/*
 * Build constants; const values are inlined at compile time into the code that uses them.
 */
using UnityEngine;

public static class BuildConfig
{
    public const int GameModel = 1;

    public const int GameSubType = 0;
}
