/*
 * Coin reward effect. It flies the money transform toward the menu's end position at SPEED units
 * per second. After 0.75 seconds it shrinks the object and fades the particles. The object is
 * destroyed on arrival or once it has shrunk to nothing, whichever comes first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Griddle_SpecialMoney_Animation : MonoBehaviour
{
    public Transform money;
    public Transform endPos;

    public ParticleSystem p;

    private const float SPEED = 6f;

    private void Start()
    {
        endPos = Griddle_Button_Menu.gate.endPos;

        AudioManager.gate.fPlaySound(AudioKeys.coinFly);

        StartCoroutine(fFade());
    }

    private IEnumerator fFade()
    {
        yield return new WaitForSeconds(0.75f);

        while (transform.localScale.x > 0)
        {
            // Each step removes 0.04 scale and 0.08 particle alpha, so a scale of 1 vanishes in 25
            // steps.
            transform.localScale -= new Vector3(0.04f, 0.04f, 0.04f);
            p.startColor -= new Color(0.0f, 0.0f, 0.0f, 0.08f);

            yield return new WaitForSeconds(Const.timeStep);
        }

        Destroy(gameObject);
    }

    private void Update()
    {
        if (money.position != endPos.position)
        {
            money.position = Vector3.MoveTowards(money.position, endPos.position, Time.deltaTime * SPEED);
        }
        else
        {
            // Arriving destroys the object, which also ends the shrink coroutine.
            Destroy(gameObject);
        }
    }
}
