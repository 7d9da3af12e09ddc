/*
 * Holds references to an object, its RectTransform and an Image for other scripts to use.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pagin : MonoBehaviour
{
    public GameObject obj;
    public RectTransform rect;
    public Image img;
}
