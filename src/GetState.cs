using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One owned item: itemIndex is its index in the save (ItemData{itemIndex}).
/// </summary>
public class HaveItemData
{
	public int itemIndex;
}

/// <summary>
/// Reads the player's items from the save (PlayerPrefs).
/// </summary>
public class GetState
{
	public static List<HaveItemData> haveItemDataList = new List<HaveItemData>();  //所持アイテム、Index順

	//セーブから所持アイテムを読み直す。ItemData{i}があるものが所持品
	public static void LoadHaveItemData(){
		haveItemDataList.Clear();
		for (int i = 0; i < PlayerPrefs.GetInt("ItemNum"); i++) {
			if (PlayerPrefs.HasKey("ItemData" + i)) {
				haveItemDataList.Add(new HaveItemData { itemIndex = i });
			}
		}
	}

	//アイテムiの16個の値
	public static int[] ItemIndexData(int i){
		return ParseInts(PlayerPrefs.GetString("ItemData" + i));
	}

	//アイテムiの刻印マテリアル：[0]個数、そのあとソケット毎に種類,値
	public static int[] ItemMaterialIndexData(int i){
		return ParseInts(PlayerPrefs.GetString("ItemMaterialData" + i));
	}

	private static int[] ParseInts(string data){
		return System.Array.ConvertAll(data.Split(','), int.Parse);
	}
}
