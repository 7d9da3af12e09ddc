/*
 * Moves a vector or colour toward a target by a fixed step per call. fSetSpeed divides the
 * start-to-target distance by the number of Const.timeStep ticks in the given time, and
 * fMoveTowards advances by that step. Example: a distance of 10 over 2 s gives 50 ticks, so 0.2
 * per call. Until fSetSpeed is called, the step stays 0.
 */
using UnityEngine;

public class Value
{
    private float speed;

    public void fSetSpeed(Vector2 start, Vector2 target, float time)
    {
        this.speed = Vector2.Distance(target, start) / (time / Const.timeStep);
    }

    public void fSetSpeed(Vector3 start, Vector3 target, float time)
    {
        this.speed = Vector3.Distance(target, start) / (time / Const.timeStep);
    }

    /// <summary>
    /// Colours are measured as RGBA Vector4s through Unity's implicit conversion.
    /// </summary>
    public void fSetSpeed(Color start, Color target, float time)
    {
        this.speed = Vector4.Distance(target, start) / (time / Const.timeStep);
    }

    public Vector2 fMoveTowards(Vector2 value, Vector2 target)
    {
        return Vector2.MoveTowards(value, target, this.speed);
    }

    public Vector3 fMoveTowards(Vector3 value, Vector3 target)
    {
        return Vector3.MoveTowards(value, target, this.speed);
    }

    public Color fMoveTowards(Color value, Color target)
    {
        return Vector4.MoveTowards(value, target, this.speed);
    }
}
