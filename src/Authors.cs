using UnityEngine;

public class Authors : MonoBehaviour {
    public GUI_Option GUIO;
    public GameObject options, creditsShadow;
    public Transform move;
    public float speed, maxPosition;
    public Vector3 startPosition;
    /// <summary>
    /// Re-enabling restarts the scroll from startPosition, so the credits begin at the top each
    /// time they are shown.
    /// </summary>
    void OnEnable() {
        move.localPosition = startPosition;
    }
    void Update() {
        move.localPosition += Vector3.up * speed * Time.deltaTime;
        // A new key press closes the credits; one still held from the press that opened them does
        // not.
        if (move.localPosition.y > maxPosition || Input.anyKeyDown)
            fDisable();
    }
    void fDisable()
    {
        move.gameObject.SetActive(false);
        options.SetActive(true);
        GUIO.fClose();
        creditsShadow.SetActive(false);
    }
}
