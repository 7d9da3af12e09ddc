/*
 * Counts the level's play time in whole seconds, skipping seconds that pass while paused, until
 * Griddle.gate.finish is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GriddleTimer : MonoBehaviour
{
    private void Start()
    {
        StartCoroutine(fTimer());
    }

    private IEnumerator fTimer()
    {
        // finish is checked once per second, so up to one extra second may tick.
        while (!Griddle.gate.finish)
        {
            if (!Status.onPause)
            {
                Griddle.gate.playTime++;
            }
            yield return new WaitForSeconds(1f);
        }
    }
}
