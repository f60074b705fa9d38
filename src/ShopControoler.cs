using UnityEngine;

/// <summary>
/// The shop, on the object tagged MainControoler.
/// </summary>
public class ShopControoler : MonoBehaviour
{
	public ItemListWindow itemListWindow;   //アイテムリスト

	/// <summary>
	/// (public)
	/// アイテムを売却する：Goldを足して、アイテムのセーブを消して、リストを埋め直す
	/// </summary>
	public void ItemSell(int gold,int itemDataIndex){
		PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + gold);
		PlayerPrefs.DeleteKey("ItemData" + itemDataIndex);
		PlayerPrefs.DeleteKey("ItemMaterialData" + itemDataIndex);
		itemListWindow.Refill();
	}
}
