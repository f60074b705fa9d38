using UnityEngine;

/// <summary>
/// Values every screen shares.
/// </summary>
public class GlobalParam
{
	public static int langage;          //0:日本語 1:English
	public static int WindowOpenCount;  //開いてるウィンドウの深さ
	public static bool WindowOpenFlg;   //詳細ウィンドウが開いてるかどうか

	// A static constructor, so that langage is read from the save at first use and not before it loads.
	static GlobalParam(){
		langage = PlayerPrefs.GetInt("langage");
	}
}
