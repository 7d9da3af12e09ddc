/*
 * Serializable pair of PC and mobile objects for one shop window, with a key name.
 */
using UnityEngine;
using System;

[Serializable]
public class Shop_Windows
{
    public string key;
    public GameObject pc;
    public GameObject mobile;
}
