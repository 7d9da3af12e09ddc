/*
 * On Start, uses the Windows user32 API to find the window titled with the product name and gives
 * it the localized premium title.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

public class WindowTitle : MonoBehaviour {

	[DllImport("user32.dll", CharSet = CharSet.Unicode)]
	static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
	[DllImport("user32.dll", CharSet = CharSet.Unicode)]
	static extern bool SetWindowText(IntPtr hwnd, string lpString);
	
	void Start()
	{
		IntPtr hwnd = FindWindow(null, Application.productName);
		SetWindowText(hwnd, Localizator.fGetText("windowname_txt_premium"));
	}
}
