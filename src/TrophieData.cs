/*
 * Serializable data for one trophy: key, target amount, reward and sprite.
 */
using System;
using UnityEngine;

[Serializable]
public class TrophieData
{
    public string key;
    public int amountToGet;
    public int reward;
    public Sprite sprite;
}
