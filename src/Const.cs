/*
 * Holds shared constants. frameRate is derived from the fixed time step, so 0.04 s gives 25 frames
 * per second.
 */
using UnityEngine;

public static class Const
{
    public static readonly float timeStep = 0.04f;
    public static float frameRate
    {
        get
        {
            return 1f / timeStep;
        }
    }

    public static int ROWS_IN_DESK = 5;
    public static float boosterCost = .01f;// 1 btn = 100 units

    public static string defaultPassword = "YOUR_DEFAULT_PASSWORD";
}
