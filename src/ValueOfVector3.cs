/*
 * Same fixed-step mover for Vector3; the constructor stores the distance divided by the
 * Const.timeStep tick count as the per-call step.
 */
using UnityEngine;

public class ValueOfVector3
{
    private Vector3 target;
    private float time;

    public ValueOfVector3(Vector3 start, Vector3 target, float time)
    {
        this.target = target;
        this.time = Vector3.Distance(target, start) / (time / Const.timeStep);
    }

    public Vector3 fMoveTowards(Vector3 value)
    {
        return Vector3.MoveTowards(value, target, time);
    }
}
