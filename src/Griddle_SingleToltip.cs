/*
 * Flies the single-cell hint object to its target cell at 12 units per second, then plays a finish
 * effect and reveals that cell. The arrival coroutine locks the cell and spawns any pending
 * special money. It then waits animationTime, shows and blinks the cell sprite, validates the grid
 * unless finished, and destroys the object.
 */
using System.Collections;
using UnityEngine;

public class Griddle_SingleToltip : MonoBehaviour
{
    public static Griddle_SingleToltip gate;
    public Transform toltip;
    public GameObject tailParticle, finishParticle;
    Vector3 target;
    float speed = 12f, showTimeout = 0f, animationTime = 1f;
    int X, Y;

    void Awake()
    {
        gate = this;
    }

    public void fStart(Vector3 target, int x, int y)
    {
        this.target = target;

        X = x;
        Y = y;

        AudioManager.gate.fPlaySound(AudioKeys.hintFly);
    }

    void fDisableFinishParticle()
    {
        finishParticle.SetActive(false);
    }

    void Update()
    {
        if (toltip.position != target)
            toltip.position = Vector3.MoveTowards(toltip.position, target, Time.deltaTime * speed);
        else
        {
            // Disabling the component stops Update, while the coroutine started below keeps
            // running.
            enabled = false;

            finishParticle.SetActive(true);
            Invoke("fDisableFinishParticle", animationTime);

            StartCoroutine(fDestroy());
        }
    }

    IEnumerator fDestroy()
    {
        // The cell is marked Boosted and its collider turned off before the wait, so it cannot be
        // clicked during the landing animation.
        Griddle.gate.cellsScript[X, Y].Boosted = true;
        Griddle.gate.cellsScript[X, Y].theCollider.enabled = false;

        if (Griddle_Button_Toltip.toltiped)
        {
            Griddle_Desc.gate.fSpawnSpecialMoney(transform.position);
            Griddle_Button_Toltip.toltiped = false;
        }

        yield return new WaitForSeconds(animationTime);

        Griddle.gate.cellsScript[X, Y].StartCoroutine(Griddle.gate.cellsScript[X, Y].fShowSprite(showTimeout));
        Griddle.gate.cellsScript[X, Y].blink.enabled = true;

        if (!Griddle.gate.finish)
            GriddleValidation.gate.fValidate();

        Destroy(gameObject);
    }
}
