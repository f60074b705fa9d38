using UnityEngine;

/// <summary>
/// The smith: an item chosen from the list opens in the choice window, where its materials are reset.
/// </summary>
public class BlackSmisControoler : MonoBehaviour
{
	public int unitIndex;                //キャラのIndex値
	public GameObject choisItemWindow;   //選んだアイテムのウィンドウ
	public ItemPlate choisItemPlate;     //そのウィンドウのPlate
	public ItemListWindow itemListWindow;   //アイテムリスト

	/// <summary>
	/// (public)
	/// 選んだアイテムをウィンドウに表示する
	/// </summary>
	public void OpenChoisItemWindow(int itemDataIndex,int rarety,int itemId){
		choisItemWindow.SetActive(true);
		choisItemPlate.InstancePlate(itemDataIndex,false,6,-1,unitIndex);
	}

	/// <summary>
	/// (public)
	/// 刻印したマテリアルを外して、Plateとリストを更新する
	/// </summary>
	public void MaterialReset(int itemDataIndex,bool useMaterialFlg){
		PlayerPrefs.DeleteKey("ItemMaterialData" + itemDataIndex);
		choisItemPlate.InstancePlate(itemDataIndex,false,6,-1,unitIndex);
		itemListWindow.Refill();
	}
}
