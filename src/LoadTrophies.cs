/*
 * Hands the Inspector's trophy list to TrophiesController on Start.
 */
using UnityEngine;

public class LoadTrophies : MonoBehaviour {

    public TrophieData[] trophies;

    void Start()
    {
        TrophiesController.fPrepareTrophies(trophies);
    }

}
