/*
 * Shows and hides a trophy tooltip when the pointer enters or leaves this object's collider,
 * playing an animation state and a sound on show. Hover events are ignored until fStart runs
 * START_TIME seconds after Start.
 */
using UnityEngine;

public class TrophiesToltip : MonoBehaviour
{
    /// <summary>
    /// Overwritten by each Awake, so it refers to the last instance created.
    /// </summary>
    public static TrophiesToltip gate;
    public UIShowHide UIS;
    public UITextShowHide UITS;
    public GameObject clipObj;
    public Animator clip;
    public string nameState;
    bool enable;
	const float START_TIME = 0.2f;
    void Awake()
    {
        gate = this;
    }
    
    void Start()
    {
        Invoke("fStart", START_TIME);
    }
    
    void fStart()
    {
        enable = true;
    }
    
    void OnMouseEnter()
    {
        if(!enable)
        {
            return;
        }
        UIS.fShow();
        UITS.fShow();
        clipObj.SetActive(true);
        clip.Play(nameState);
        AudioManager.gate.fPlaySound(AudioKeys.items);
    }
    void OnMouseExit()
    {
        if(!enable)
        {
            return;
        }
        UIS.fHide();
        UITS.fHide();
        clipObj.SetActive(false);
    }
}
