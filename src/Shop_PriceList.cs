/*
 * Serializable data for one shop item: its object and price label, premium and freemium prices and
 * whether each price is shown. Shop_ButtonEngine also uses index as a mistakes threshold and
 * addCount as the mistakes value.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public class Shop_PriceList
{
    public string key;
    public GameObject itemObject;
    public Text priceText;
    public int index;
    public int addCount;
    [Header("Prices")]
    public int pricePremium;
    public int priceFreemium;
    public float priceGold;
    [Header("Enables")]
    public bool enabledPremium;
    public bool enabledFreemium;
}
