/*
 * Holds scene references the tutorial scripts read: arrows, pointer transforms and sprites, text
 * and UI roots; Tutorial_Controller hides every entry of hiders when a tutorial ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial_Data : MonoBehaviour 
{
	public Transform[] arrows;
	public RectTransform[] arrowsUI;
	public Text text;
	public GameObject tutorialUI;
	public GameObject tutorialSprites;
	public GameObject tutorialSpritesUI;
	public GameObject tutorialSkiper;
	public GameObject ok;

	public Transform hand;

	public Transform mouse;
	public Transform mouse2;
	public SpriteRenderer mouseRender;
	public Sprite[] mouseSprites;

	public GameObject shop;
	public GameObject[] hiders = new GameObject[4];
}
