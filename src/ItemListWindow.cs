using UnityEngine;

/// <summary>
/// The scrolling list of the player's items: it gives its cards their places and items, and starts
/// their scroll check.
/// </summary>
public class ItemListWindow : MonoBehaviour
{
	public ItemPlate[] plates;   //リストのPlate
	public int type;             //表示タイプ
	public int itemPos = -1;     //ユニットのスロット(0か1)、ユニット以外は-1
	public int unitIndex;        //キャラのIndex値

	private void Start(){
		for (int i = 0; i < plates.Length; i++) {
			plates[i].posIndex = i;
		}
		Refill();
		foreach (ItemPlate plate in plates) {
			if (plate.gameObject.activeSelf) plate.gameObject.SendMessage("StartCorutin");
		}
	}

	/// <summary>
	/// (public)
	/// 所持アイテムをセーブから読み直して、Plateを埋め直す
	/// In a unit list whose slot holds an item, the card at posIndex 0 shows that item and the card at
	/// posIndex k shows entry k-1; otherwise the card at posIndex k shows entry k. Cards past the end
	/// of a list shorter than the cards are hidden.
	/// </summary>
	public void Refill(){
		GetState.LoadHaveItemData();
		bool unitItem = itemPos != -1 && type != 5 && type != 6 && PlayerPrefs.GetInt("UnitItem" + unitIndex + "_" + itemPos) != -1;
		foreach (ItemPlate plate in plates) {
			// A card scrolled below the new end of the list goes up one round, where a scroll up would
			// have taken it. Cards stand at startPlate.y minus a row for each posIndex.
			if (plate.posIndex >= plates.Length && plate.posIndex - (unitItem ? 1 : 0) >= GetState.haveItemDataList.Count) {
				float top = plate.startPlate.transform.position.y;
				plate.transform.position += new Vector3(0, (top - plate.transform.position.y) * plates.Length / plate.posIndex, 0);
				plate.posIndex -= plates.Length;
			}
			plate.itemIndex = unitItem && plate.posIndex > 0 ? plate.posIndex - 1 : plate.posIndex;
			plate.gameObject.SetActive(plate.itemIndex < GetState.haveItemDataList.Count);
			if (plate.gameObject.activeSelf) {
				plate.InstancePlate(GetState.haveItemDataList[plate.itemIndex].itemIndex,false,type,itemPos,unitIndex);
			}
		}
	}
}
