/*
 * Moves toward one stored target by a fixed step per call. Example: a distance of 4 over 1 s gives
 * 25 ticks and a step of 0.16.
 */
using UnityEngine;

public class ValueOfVector2
{
    Vector2 target;
    float time;
    public ValueOfVector2(Vector2 start, Vector2 target, float time)
    {
        this.target = target;
        this.time = Vector2.Distance(target, start) / (time / Const.timeStep);
    }
    public Vector2 fMoveTowards(Vector2 value)
    {
        return Vector2.MoveTowards(value, target, time);
    }
}
