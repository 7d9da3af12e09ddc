using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Lives, where the platform uses them: one is lost by leaving or restarting a level, and they come
/// back one by one after their recovery time, up to LifesMax.
/// </summary>
public class LifeController : MonoBehaviour
{
    public Text lifesText;
    public Text timeText;

    void Update()
    {
        if (!Status.useLifes) return;
        fRecover();
        fShowLifes();
    }

    public void fDecrementLife()
    {
        // The recovery clock starts with the first life lost.
        if (LVL.gate.Lifes >= LVL.gate.LifesMax)
            LVL.gate.NewLife = DateTime.Now;
        LVL.gate.Lifes = Mathf.Max(LVL.gate.Lifes - 1, 0);
        ProfilerSaver.fSaveShop();
        ProfilerSaver.fSaveFile();
        fShowLifes();
    }

    public void fShowLifes()
    {
        lifesText.text = LVL.gate.Lifes + string.Empty;
        if (LVL.gate.Lifes >= LVL.gate.LifesMax)
        {
            timeText.text = string.Empty;
            return;
        }
        TimeSpan left = LVL.gate.NewLife + fRecovery() - DateTime.Now;
        timeText.text = string.Format("{0:00}:{1:00}", (int)left.TotalMinutes, left.Seconds);
    }

    private void fRecover()
    {
        bool recovered = false;
        while (LVL.gate.Lifes < LVL.gate.LifesMax && DateTime.Now >= LVL.gate.NewLife + fRecovery())
        {
            LVL.gate.NewLife += fRecovery();
            LVL.gate.Lifes++;
            recovered = true;
        }
        if (recovered)
        {
            ProfilerSaver.fSaveShop();
            ProfilerSaver.fSaveFile();
        }
    }

    /// <summary>
    /// The time for the next life, by the lives there are now.
    /// </summary>
    private TimeSpan fRecovery()
    {
        return LVL.gate.NewLifeConst[Mathf.Min(LVL.gate.Lifes, LVL.gate.NewLifeConst.Length - 1)];
    }
}
