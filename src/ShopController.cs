using UnityEngine;

/// <summary>
/// Opens the shop on a page: 0 hints, 1 booster, 2 the first page.
/// </summary>
public class ShopController : MonoBehaviour
{
    public GameObject shop;
    public GameObject[] pages;

    public void fShowShop(int page)
    {
        shop.SetActive(true);
        for (int i = 0; i < pages.Length; i++)
        {
            pages[i].SetActive(i == page);
        }
    }
}
