using UnityEngine;

/// <summary>
/// Free coins for a rewarded video, up to maxCount a day, counted in Date.xml. The video is an ad
/// service that is not part of the game; its reward handler is Shop_ButtonEngine.OnVideoSuccess.
/// </summary>
public class FreeMoneyOptControl : MonoBehaviour
{
    public Shop_ButtonEngine SBE;
    public int maxCount;
    private Date date = new Date();

    void Awake()
    {
        date.CreateDateFile();
    }

    public bool FreeMoneyCheck()
    {
        return date.MoneyCount < maxCount;
    }

    public void AddMoney()
    {
        date.MoneyCount++;
        date.fSaveMoney(date.MoneyCount);
        SBE.OnVideoSuccess();
    }
}
