/*
 * Runs the memory mini-game. Start builds a cardPerLine by cardPerColum grid, puts two copies of
 * each prefab on random free cells and counts them. Cards report face-up flips through the static
 * gate to fCheckCard, which pairs them. When Count drops below 1, fFinish marks the game done,
 * saves and returns to the map unless the trophies window opened.
 */
using UnityEngine;
using System.Collections.ObjectModel;

public class MiniGame_Controller : MonoBehaviour
{
	public static MiniGame_Controller gate;
	
	public GameObject MainTeme;
	
	public GameObject[] CardPrefab;
	public MiniGame_Card First;
	public MiniGame_Card Second;
	
	public int Count;
	
	
	public int cardPerLine;
	public int cardPerColum;
	public Vector2 startPos;
	public Vector2 step;
	
	public float finishTime;
	
	public Trophies_GUI TGUI;
	
	private Collection<Vector3> Pos=new Collection<Vector3>();
	
	/// <summary>
	/// E.g. 3 by 2 with startPos (0,0) and step (2,1) gives x 0, 2, 4 and y 0, 1: six cells.
	/// </summary>
	void fSetCardPosition()
	{
		for (int i=0; i<cardPerLine; i++)
		{
			for(int j=0; j<cardPerColum; j++)
			{
				Pos.Add(new Vector3(startPos.x+step.x*i, startPos.y+step.y*j, 0.0f));
			}
		}
	}
	
	private void Awake()
	{
		gate=this;		
		Count=0;	
	}
	
	private void Start()
	{		
		fSetCardPosition();
		fSpawnCard();
		
		if (Audio_GriddleMusick.gate==null)
		{
			Instantiate(MainTeme);	
		}
	}	
	
	/// <summary>
	/// The grid needs two cells per prefab; fGetVector removes each cell it hands out, so no two
	/// cards share one.
	/// </summary>
	private void fSpawnCard(){		
		for (int i=0; i<CardPrefab.Length; i++)
		{
			for (int j=0; j<2; j++)
			{
				GameObject card=Instantiate(CardPrefab[i], fGetVector(), Quaternion.Euler(0, 0, 0));
				card.transform.SetParent(transform);
				Count++;
			}
		}
	}
	
	Vector3 fGetVector(){
		Vector3 position=Pos[Random.Range(0, Pos.Count)];
		Pos.Remove(position);
		return position;
	}
	
	/// <summary>
	/// The first face-up card waits; the second triggers the comparison by Number. Mismatched cards
	/// get fRotate, which turns them back to 0 since they are face up.
	/// </summary>
	public void fCheckCard(MiniGame_Card card){		
	
		if (First==null)
		{
			First=card;
			return;
		}
		else if (Second==null)
		{
			Second=card;
		}
		
		if (First.Number==Second.Number) {
			First.fAway();
			Second.fAway();
			// Count was raised by two per prefab at spawn, so it tracks cards still in play.
			Count-=2;
		} else {
			First.fRotate();
			Second.fRotate();
		}
		
		First=null;
		Second=null;
		
		if(Count<1)
		{
			// fFinish is delayed by finishTime seconds.
			Invoke("fFinish", finishTime);
		}
	}

	private void Update () {
		// Keypad 0 ends the game at once.
		if (Input.GetKeyDown (KeyCode.Keypad0)) {
			fFinish ();
		}
	}

	private void fFinish () {
		// For current world w above 0, the flag at w-1 is set if still false, otherwise the one at
		// w; for world 0, the flag at 0.
		if (LVL.gate.fGetCurrentWorld () > 0) {
			if (!LVL.gate.MiniGame [LVL.gate.fGetCurrentWorld () - 1])
				LVL.gate.MiniGame [LVL.gate.fGetCurrentWorld () - 1] = true;
			else {
				LVL.gate.MiniGame [LVL.gate.fGetCurrentWorld ()] = true;
			}
		} else {
			LVL.gate.MiniGame [LVL.gate.fGetCurrentWorld ()] = true;
		}

		TrophiesController.fAddMiniGame ();
		ProfilerSaver.fSaveMiniGame ();
		ProfilerSaver.fSaveTrophies ();
		ProfilerLevelProgress.fSaveLastScene ("Null");
		ProfilerSaver.fSaveFile();

		// fCheck may open the trophies window; only if it stays hidden does this switch to the
		// map.
		TGUI.fCheck ();
		if(!TGUI.trophiesWindow.activeInHierarchy)
		{
			fToMap();
		}
	}
	
	public void fToMap () {		
		SceneManager.fLoadScene(Scenes.map);
	}
}
