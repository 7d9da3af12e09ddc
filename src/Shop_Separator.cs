/*
 * At start, shows either the PC or the mobile object of each window pair, depending on
 * Status.isMobile, and hides the other one.
 */
using UnityEngine;

public class Shop_Separator : MonoBehaviour
{

    public Shop_Windows[] windowns;
    // Use this for initialization
    void Start()
    {
        bool runPC = !Status.isMobile;

        for (int i = 0; i < windowns.Length; i++)
        {
            windowns[i].pc.SetActive(runPC);
            windowns[i].mobile.SetActive(!runPC);
        }
    }
}
