/*
 * While mustMove is set and this trigger stays over a collider whose name matches type ("BorderUp"
 * or "BorderLeft"), it moves objToMove back by step on every physics step. Leaving any trigger
 * stops it.
 */
using UnityEngine;

public class Griddle_PointMover : MonoBehaviour
{
    public GameObject objToMove;
    public Vector3 step;

    public string type;

    public bool mustMove;

    private bool move;

    private void OnTriggerStay2D(Collider2D other)
    {
        if (!mustMove)
        {
            return;
        }

        if (other.gameObject.name == "BorderUp")
        {
            if (type == "BorderUp")
            {
                move = true;
            }
        }
        else if (other.gameObject.name == "BorderLeft")
        {
            if (type == "BorderLeft")
            {
                move = true;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        move = false;
    }

    private void FixedUpdate()
    {
        if (move)
        {
            objToMove.transform.localPosition -= step;
        }
    }
}
