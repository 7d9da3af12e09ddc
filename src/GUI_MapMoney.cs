/*
 * Writes LVL.gate.Money to the text at Start and again every frame, so changes show without a
 * separate refresh call.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUI_MapMoney : MonoBehaviour {
	public Text money;
	
	void Start () {
		fShowMoney();
	}
	
	void Update () {
		fShowMoney();
	}	
	
	public void fShowMoney(){
		money.text=""+LVL.gate.Money;		
	}
}
