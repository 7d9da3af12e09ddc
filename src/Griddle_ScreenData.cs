/*
 * Inspector tuning shared by Griddle_Mover and Griddle_Scaler; Griddle_Scaler overwrites minScale
 * on mobile.
 */
using UnityEngine;

public class Griddle_ScreenData : MonoBehaviour
{
    public Transform board, upTable, leftTable;

    [Header("Mover")]
    public Vector2 moveSensivity;
    public Vector2 minMoveStep, maxMoveStep;
    [Header("Scaler")]
    public float minScale, maxScale, scaleSensivity, wheelSensivity;
}
