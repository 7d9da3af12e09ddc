/*
 * Spins obj every frame by rotation, in degrees per second, scaled by the frame time.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
    public Vector3 rotation;
    public Transform obj;
    void Update()
    {
        obj.Rotate(rotation * Time.deltaTime);

    }
}
