using UnityEngine;

/// <summary>
/// Holds the shop's item popups and hides them after a purchase.
/// </summary>
public class Shop_ButtonController : MonoBehaviour
{
    public GameObject[] popups;

    public void fHideAll()
    {
        for (int i = 0; i < popups.Length; i++)
        {
            popups[i].SetActive(false);
        }
    }
}
