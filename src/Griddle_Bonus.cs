/*
 * Desktop bonus meter. Earned points raise Bonus, and the bar eases toward Bonus / bonusNeed +
 * bonusMinValue while Bonus slowly decays. A full bar grants a hint, plays a sound and subtracts
 * one bonusNeed. On mobile, Start, the add methods and FixedUpdate return early, so only the reset
 * methods act there.
 */
using UnityEngine;
using UnityEngine.UI;

public class Griddle_Bonus : MonoBehaviour
{
    public static Griddle_Bonus gate;

    public GameObject bonusObject;

    public Image BonusBar;

    public int maxBonusNeed;
    public int minBonusNeed;

    public float bonusToNullTime;
    public float bonusDecrementTime;

    public float bonusMinValue;

    public ParticleSystem stars;
    public int starsAmount;

    private float bonusNeed;
    private float Bonus = 0;
    /// <summary>
    /// Target fill level. When it is zero, both add methods ignore points until FixedUpdate
    /// recomputes it.
    /// </summary>
    private float AddBonus;

    private float bonusDecrementSpeed;
    private float bonusToNullSpeed;

    private const float MAX_DIFFICULTY = 10f;

    private int tempBonus;
    private const int BONUS_PACK = 5;
    private const int BONUS_INCREMENT = 1;

    
    private int tempResetBonus;
    private const int BONUS_RESET_PACK = 3;
    private const float RESET_TIME = 5f;

    private void Awake()
    {
        gate = this;
    }

    private void Start()
    {
        if (Status.isMobile)
        {
            return;
        }

        // Difficulty 0 needs maxBonusNeed and difficulty 10 needs minBonusNeed; with max 20, min
        // 10 and difficulty 5, it needs 15.
        bonusNeed = maxBonusNeed - (maxBonusNeed - minBonusNeed) * (Griddle.gate.difficulty / MAX_DIFFICULTY);
        BonusBar.fillAmount = bonusMinValue;
        AddBonus = Bonus / bonusNeed + bonusMinValue;
        // Per-step amounts that move the bar across its full range in bonusDecrementTime or
        // bonusToNullTime seconds.
        bonusDecrementSpeed = Time.fixedDeltaTime / bonusDecrementTime;
        bonusToNullSpeed = Time.fixedDeltaTime / bonusToNullTime;

        // The first level of the first pack has no bonus meter.
        if (LVL.gate.LevelSelect == 0 && LVL.gate.PackSelect == 0)
        {
            bonusObject.SetActive(false);
            this.enabled = false;
        }
    }

    public void fAddBonus()
    {
        if (Status.isMobile)
        {
            return;
        }

        if (AddBonus != 0)
        {
            Bonus += BONUS_INCREMENT;
        }
    }

    public void fAddBonusMobile()
    {
        if (Status.isMobile)
        {
            return;
        }

        if (AddBonus != 0)
        {
            // Points are banked and added in batches of BONUS_PACK, so the bar moves only on every
            // fifth call.
            tempBonus += BONUS_INCREMENT;

            if (tempBonus == BONUS_PACK)
            {
                Bonus += BONUS_PACK;
                tempBonus = 0;
            }
        }
    }

    public void fResetBonus()
    {
        Bonus = 0;
        AddBonus = 0;
    }

    public void fResetBonusMobile()
    {
        // Restarts the window, so the reset happens on the third call only if no gap between calls
        // exceeds RESET_TIME seconds.
        CancelInvoke();
        tempResetBonus++;

        if (tempResetBonus == BONUS_RESET_PACK)
        {
            Bonus = 0;
            AddBonus = 0;

            tempResetBonus = 0;
        }
        else
        {
            Invoke("fResetTemp", RESET_TIME);
        }
    }

    private void fResetTemp()
    {
        tempResetBonus = 0;
    }

    private void FixedUpdate()
    {
        if (Status.isMobile)
        {
            return;
        }

        if (Status.onPause)
        {
            return;
        }

        // Bonus decays only after the bar has exactly reached its target, which MoveTowards
        // reaches, so decay waits for the fill animation.
        if (Bonus > 0 && BonusBar.fillAmount == AddBonus)
        {
            Bonus -= bonusDecrementSpeed;
        }

        AddBonus = Bonus / bonusNeed + bonusMinValue;

        // The bar rises at bonusDecrementSpeed and falls at bonusToNullSpeed.
        BonusBar.fillAmount = Mathf.MoveTowards(BonusBar.fillAmount, AddBonus, BonusBar.fillAmount <= AddBonus ? bonusDecrementSpeed : bonusToNullSpeed);

        if (BonusBar.fillAmount >= 1)
        {
            // Removes one full bar's worth of points, so the bar then eases down toward the lower
            // target.
            Bonus -= bonusNeed;

            LVL.gate.Hints[0]++;
            Griddle_Button_Menu.gate.fHintsCount();
            stars.Emit(starsAmount);

            if (!Griddle.gate.finish)
            {
                AudioManager.gate.fPlaySound(AudioKeys.fullbonus);
            }
        }
    }
}
