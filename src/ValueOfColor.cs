/*
 * Uses the same fixed-step approach as Value for one colour target; the field named time holds the
 * step per call, not a duration.
 */
using UnityEngine;

public class ValueOfColor
{
    Vector4 target;
    float time;
    public ValueOfColor(Vector4 start, Vector4 target, float time)
    {
        this.target = target;
        this.time = Vector4.Distance(target, start) / (time / Const.timeStep);
    }
    public Color fMoveTowards(Vector4 value)
    {
        return Vector4.MoveTowards(value, target, time);
    }
}
