using UnityEngine;

/// <summary>
/// The unit's detail window, where its item slots are changed with ItemPlate cards.
/// </summary>
public class UnitDetealWindow : MonoBehaviour
{
	public int unitIndex;   //表示してるキャラのIndex値
	public ItemListWindow itemListWindow;   //アイテムリスト

	//ウィンドウが開いたら深さを上げる
	private void Start(){
		GlobalParam.WindowOpenCount++;
	}

	/// <summary>
	/// (public)
	/// 所持アイテムのitemIndex番目をitemPosのスロットに装備する
	/// </summary>
	public void OpenChangeItemWindow(int itemIndex,int itemPos){
		PlayerPrefs.SetInt("UnitItem" + unitIndex + "_" + itemPos, GetState.haveItemDataList[itemIndex].itemIndex);
		itemListWindow.Refill();
	}

	/// <summary>
	/// (public)
	/// スロットのアイテムを外す
	/// </summary>
	public void OutQuiteItem(int itemPos,int _unitIndex){
		PlayerPrefs.SetInt("UnitItem" + _unitIndex + "_" + itemPos, -1);
		itemListWindow.Refill();
	}
}
