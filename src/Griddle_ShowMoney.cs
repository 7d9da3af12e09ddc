/*
 * Shows the money counter each frame: LVL.gate.Money on mobile, Griddle.gate.money otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class Griddle_ShowMoney : MonoBehaviour
{
    public static Griddle_ShowMoney gate;

    public Text money;

    private void Awake()
    {
        gate = this;
        fShowMoney();
    }

    private void Update()
    {
        fShowMoney();
    }

    public void fShowMoney()
    {
        money.text = Status.isMobile ? LVL.gate.Money + string.Empty : Griddle.gate.money + string.Empty;
    }
}
