/*
 * Builds one item card for a scrolling item list and acts on its button. InstancePlate gets the
 * item's data array from GetState.ItemIndexData and reads the equip and protection keys from
 * PlayerPrefs. It then sizes the frame by rarity and fills in the name, stats, effect text, type
 * and button text. ChoiceButton later acts on the type value that InstancePlate settled on. Once
 * UpdateFanction is running, it reuses the card: when the card is not drawn by the main camera and
 * has passed a vertical limit, the card jumps skipCount rows, steps itemIndex through
 * GetState.haveItemDataList and calls InstancePlate again. InstancePlate has to run before
 * ChoiceButton or ProtectionButton reads itemDatas.
 */
using UnityEngine;
using System.Collections;

public class ItemPlate : MonoBehaviour
{
	public UILabel itemNameLabel;  //アイテムの名前ラベル

	public int itemDataIndex;   //アイテムのIndex値
	public bool getFlg;         //所持してるかどうかのフラグ
	public GameObject newMark;  //新アイテム獲得マーク

	public UILabel[] itemTextLabel;  //アイテムの威力とかの情報
	public GameObject[] textObj;     //テキスト座標に送る
	public GameObject BigText;       //追加効果テキスト
	public UILabel typeLabel;        //アイテムのタイプ

	public UISprite itemIconFlame;      //今回使ってない枠を光らすやつ
	public Color[] FlameColor;          //光らせるカラー
	public UISprite itemIcon;           //アイテムアイコン
	public UILabel HaveNum;             //何個アイテム持ってるかのやつ
	public UILabel descaveryLavel;      //何個発見したかのやつ

	public UnitDetealWindow unitDetealWindow;  //ウィンドウのクラス
	public GameObject buttonObj;         //下のボタンゲームオブジェクト
	public UILabel buttonLabel;          //ボタンラベル
	public UILabel raretyLabel;          //レアリティラベル

	public Color[] rarertyColor;         //レアリティカラー配列
	private Color defaltButtonColor;     //ボタンの初期カラー
	public Color noSaleColor;            //アイテム売却出来ないカラー

	/// <summary>
	/// Picks the button text and what ChoiceButton does: 0 equip, 1 close, 2 sell, 3 remove, 5 and
	/// 6 choose. When itemPos is not -1 and the type is not 5 or 6, InstancePlate replaces the
	/// value passed in with 0 or 3.
	/// </summary>
	private int type;          //表示タイプ
	/// <summary>
	/// A value of -1 skips the equipped-slot lookup in InstancePlate. Any other value becomes the
	/// slot part of the "UnitItem{unitIndex}_{itemPos}" key.
	/// </summary>
	private int itemPos;       //アイテムの位置(武器、防具、消費品、レアアイテムの)0か1

	public Color[] textColor;
	public Color[] stateColor;

	public GameObject itemRockMark;    //アイテムロックマーク
	public UISprite shaine;            //テクスチャ


	/// <summary>
	/// Height of shaine as read on the first InstancePlate call. Every rarity scale is taken from
	/// this value, so reusing the card does not scale it again and again.
	/// </summary>
	private int defoltSize;

	/// <summary>
	/// Makes the first InstancePlate call store the layout defaults and later calls restore them.
	/// </summary>
	private bool instanceFlg;  //一度でもインスタンス読んだかどうか。
	private int unitIndex;     //キャラのIndex値

	/// <summary>
	/// Seconds the edge-check coroutine waits between checks.
	/// </summary>
	private float upDateTime = 0.02f;   //文章を更新する時のUpdate時間
	/// <summary>
	/// Height of one row: row n sits n * 0.4415 below startPlate, so row 7 is 3.0905 lower.
	/// </summary>
	private float plateMargin = 0.4415f; //Window上下の限界距離

	public int itemIndex;    //配列外の所持アイテム配列の中から何番目を持ってるか。（States内の）
	public int posIndex;     //スクロールドラッグして表示を更新する時に使うやつ
	public bool corectionFlg;//スクロールドラッグして表示を更新する時に使うやつ
	/// <summary>
	/// How many rows a card jumps when it is moved past an edge of the list.
	/// </summary>
	private int skipCount = 7;//スクロールドラッグして表示を更新する時に使うやつ
	public Color blackColor; //黒光るやつ

	/// <summary>
	/// Set by OnWillRenderObject and cleared at the end of each coroutine check, so it shows
	/// whether the card was drawn since the last check.
	/// </summary>
	private bool _isRendered = false; //カメラに写ってるかどうか

	/// <summary>
	/// Item record: [0] is the row in ItemData tables, [1] and up are stats, [6] to [11] are effect
	/// pairs, [12] is rarity, [14] is sell price, [15] is level.
	/// </summary>
	private int[] itemDatas;  //自分が入ってるアイテム配列の中身

	public BlackSmisControoler blackSmisControoler; //黒鍛冶屋のクラス
	public GameObject[] materialObj;      //マテリアル画像
	private Vector3 defaltGridPos;        //効果テキストの初期Pos

	public GameObject startPlate;     //最初の Plateにアクセス（縦方向への移動計算で使う）

	public int materialIndex;         //Window用、自分が決定して刻印したマテリアルの場所がどこか
	public int materialID;            //Window用、自分が決定して刻印したマテリアルのID値
	public Color noProtectColor;      //保護鍵外してるとき
	public Color ProtectColor;        //保護鍵かけてるとき

	private int materialNum;           //黒鍛冶屋時の使ったマテリアル個数
	/// <summary>
	/// [0] is the number of filled slots, and effect kind/value pairs start at [1].
	/// </summary>
	private int[] itemMaterialData;    //黒鍛冶屋時の使ったマテリアル配列の中身

	/// <summary>
	/// True when at least one visible slot uses the "material_42" sprite; ChoiceButton passes it to
	/// MaterialReset.
	/// </summary>
	private bool useMaterialFlg;       //黒鍛冶屋白でぃうボウHあとかで使う


	//カメラに写ってるかのやつ
	private void OnWillRenderObject()
	{
		// Draws by other cameras are ignored, so a card seen only by a UI or other camera still
		// counts as off screen.
		if (Camera.current.tag == "MainCamera") {
			_isRendered = true;
		}
	}

	/// <summary>
	/// (private)
	/// アップデートで上下限界検知したらやる処理
	/// </summary>
	/// <returns>The fanction.</returns>
	private IEnumerator UpdateFanction(){
		while (true) {
			if (!_isRendered) {
				// World y above 1.6 means the card scrolled off the top, so it moves down the list
				// to show a later item; below -1.76 it moves back up.
				if (gameObject.transform.position.y >= 1.6f) {
					// A first-row card for a unit with this slot filled shows the equipped item,
					// so the list index is one behind the row index. Here the card moves by
					// skipCount - 1 items but skipCount rows: itemIndex 0, posIndex 0 becomes
					// itemIndex 6, posIndex 7.
					if( posIndex == 0 && PlayerPrefs.GetInt("UnitItem" + unitIndex +"_" + itemPos) != -1
					   && type != 2 && type != 5 && type != 6){
						// The card only moves if the target index is still inside the list;
						// otherwise it stays where it is.
						if((itemIndex + skipCount - 1) < GetState.haveItemDataList.Count){
							itemIndex += skipCount-1;
							posIndex += skipCount;
							gameObject.transform.position = new Vector3(startPlate.transform.position.x,
							                                            startPlate.transform.position.y - plateMargin * posIndex,
							                                            startPlate.transform.position.z);
							itemDataIndex = GetState.haveItemDataList[itemIndex].itemIndex;
							
							InstancePlate(itemDataIndex,false,type,itemPos,unitIndex);	
						}
					}else if((itemIndex + skipCount) < GetState.haveItemDataList.Count){
						itemIndex += skipCount;
						posIndex += skipCount;
						gameObject.transform.position = new Vector3(startPlate.transform.position.x,
						                                            startPlate.transform.position.y - plateMargin * posIndex,
						                                            startPlate.transform.position.z);
						itemDataIndex = GetState.haveItemDataList[itemIndex].itemIndex;
						InstancePlate(itemDataIndex,false,type,itemPos,unitIndex);
					}
				}else if(gameObject.transform.position.y < -1.76f){
						// Moves back by skipCount rows if an earlier item exists at that distance.
						if((itemIndex - skipCount) >= 0){
							 itemIndex -= skipCount;
							posIndex -= skipCount;
							gameObject.transform.position = new Vector3(startPlate.transform.position.x,
							                                            startPlate.transform.position.y - plateMargin * posIndex,
							                                            startPlate.transform.position.z);
							itemDataIndex = GetState.haveItemDataList[itemIndex].itemIndex;
							InstancePlate(itemDataIndex,false,type,itemPos,unitIndex);
						}else if((itemIndex - skipCount) == -1 &&  posIndex == skipCount){
							posIndex -= skipCount;
							itemIndex = 0;
							gameObject.transform.position = new Vector3(startPlate.transform.position.x,
							                                            startPlate.transform.position.y - plateMargin * posIndex,
							                                            startPlate.transform.position.z);
							InstancePlate(itemDataIndex,false,type,itemPos,unitIndex);
						}
				}
			}
			// Cleared after every check so the next check sees only draws made since this one.
			_isRendered = false;
			yield return new WaitForSeconds (upDateTime);
		}
	}

	//上下限界検知のコルーチンを開始する
	private void StartCorutin(){
		// Started by name, which lets Unity's StopCoroutine("UpdateFanction") stop it by the same
		// string.
		StartCoroutine("UpdateFanction");
	}

	/// <summary>
	/// (public)
	/// 持ってきたアイテムのINdex値からアイテムのデータ引っ張ってきてアイテムの見た目を決める
	/// </summary>
	public void InstancePlate(int ID,bool newFlg,int _type,int _itemPos,int _unitIndex){
		// Stored here because the coroutine, ChoiceButton and ProtectionButton read these values
		// later.
		itemDataIndex = ID;
		type = _type;
		itemPos = _itemPos;
		unitIndex = _unitIndex;

		// The first call stores the frame size, the button color and the effect grid position.
		// Later calls put the grid back and turn it on again, so a reused card starts from that
		// first layout.
		if (!instanceFlg) {
			instanceFlg = true;
			defoltSize = shaine.height;
			defaltButtonColor = buttonObj.GetComponent<UIButton>().defaultColor;
			defaltGridPos = BigText.GetComponentInChildren<UIGrid> ().transform.position;
		}else{
			BigText.GetComponentInChildren<UIGrid>().transform.position = defaltGridPos;
			BigText.GetComponentInChildren<UIGrid>().enabled = true;
		}

		// Types 5 and 6 skip the equip logic. Their mark shows when this item matches the unit's
		// "_0" slot key.
		if (type != 5 && type != 6) {
			// A reused card drops the mark of the item it showed before; newFlg sets it again below.
			newMark.SetActive (false);
			if (itemPos != -1) {
				// On row 0, a filled slot turns the card into the equipped card (type 3) showing
				// the stored ID instead of ID. Every other case becomes type 0, so with itemPos
				// set a type of 2 is replaced.
				if (posIndex == 0) {
					if (PlayerPrefs.GetInt ("UnitItem" + unitIndex + "_" + itemPos) != -1) {
						type = 3;
						itemDataIndex = PlayerPrefs.GetInt ("UnitItem" + unitIndex + "_" + itemPos);
					} else {
						type = 0;	
					}
				} else {
					type = 0;	
				}
			}
		} else {
			if (PlayerPrefs.GetInt ("UnitItem" + unitIndex + "_" + 0) == itemDataIndex) {
				newMark.SetActive (true);
			} else {
				newMark.SetActive (false);	
			}
		}

		//アイテム枠の大きさ変える
		itemDatas  = GetState.ItemIndexData(itemDataIndex);
		float size = 0.0f;

		//ロックがけられてるときのテキスト変更
		if (itemRockMark != null) {
			// GetInt returns 0 for a missing key, so only a stored 1 counts as locked.
			if ( PlayerPrefs.GetInt("ProtectionItem" + itemDataIndex )== 1) {
				itemRockMark.GetComponent<UISprite> ().color = ProtectColor;
				itemRockMark.GetComponent<UIButton> ().normalSprite = "lock_01";
			} else {
				itemRockMark.GetComponent<UISprite> ().color = noProtectColor;
				itemRockMark.GetComponent<UIButton> ().normalSprite = "unlock_01";
			}
		}

		// Rarity sets the frame scale and how many material slots ShowMaterial opens: 0 to 2 open
		// none, 3 opens one, 4 two, 5 three. Other values take 2.3 and skip ShowMaterial, so
		// materialNum and itemMaterialData keep their earlier values.
		switch (itemDatas[12]) {
		case 0:
			size = 1.0f;
			ShowMaterial(0);
			break;
		case 1:
			size = 1.5f;
			ShowMaterial(0);
			break;
		case 2:
			size = 1.65f;
			ShowMaterial(0);
			break;
		case 3:
			size = 1.8f;
			ShowMaterial(1);
			break;
		case 4:
			size = 2.0f;
			ShowMaterial(2);
			break;
		case 5:
			size = 2.1f;
			ShowMaterial(3);
			break;
		default:
			size = 2.3f;
			break;
		}

		shaine.color = FlameColor[itemDatas[12]];
		// Scaled from the stored size, not the current one: defoltSize 100 at rarity 4 gives 200
		// by 200.
		shaine.height = (int)(defoltSize * size) ;
		shaine.width = (int)(defoltSize * size);

		//アイテム名
		if(GlobalParam.langage == 0)itemNameLabel.text = ItemData.ItemNameJp[itemDatas[0]];
		else itemNameLabel.text = ItemData.ItemNameEn[itemDatas[0]];
		// Level is zero-based: a stored 2 shows " Lv.3", and 0 adds nothing.
		if(itemDatas[15] > 0)itemNameLabel.text += " Lv." + (itemDatas[15]+1);
		itemNameLabel.color = ProtectColor;


		//レアリティ
		ShowRearty();

		//アイテムアイコン
		int resultNum = ItemData.ItemDatas[itemDatas[0],0];
		// Column 0 of the item's ItemData row picks the icon sprite number.
		itemIcon.spriteName = "items_" + resultNum;
		itemIcon.color = ProtectColor;

		//威力とか耐久

		for (int i = 0; i < textObj.Length; i++) {
			textObj[i].SetActive(true);
			if(itemDatas[i+1] != 0){
				SetItemNum(i+1);
			}else{
				itemTextLabel[i].text = "-";
				itemTextLabel[i].color = noProtectColor;
			}
		}

		// ShowBunasText reads materialNum and itemMaterialData, which ShowMaterial set in the
		// rarity switch above, so it has to come after that switch.
		ShowBunasText ();
		ShowItemType ();

		//ボタンに表示するテキスト
		switch (type) {
		case 0:
			if(GlobalParam.langage == 0) buttonLabel.text = "装備";
			else buttonLabel.text = "Equip";
			break;
		case 1:
			buttonLabel.text = "CLOSE";
			break;
		case 2:
			// A price of 500 shows "Sell" over "500G", with the price colored by NGUI's
			// [ffcc00]…[-] color markup.
			int gold = itemDatas[14];
			if(GlobalParam.langage == 0) buttonLabel.text = "売却\n" + "[ffcc00]" + gold + "G[-]";
			else buttonLabel.text = "Sell\n" + "[ffcc00]" + gold + "G[-]";
			// A locked item cannot be sold. ProtectionButton turns the button back on when the
			// lock is removed.
			if(PlayerPrefs.GetInt ("ProtectionItem" + itemDataIndex) == 1){
				buttonObj.GetComponent<UIButton>().enabled = false;
				buttonObj.GetComponent<UISprite>().color = noSaleColor;
				if(GlobalParam.langage == 0) buttonObj.GetComponentInChildren<UILabel>().text = "売却不可";
				else buttonObj.GetComponentInChildren<UILabel>().text = "Not sold";
			}else{
				buttonObj.GetComponent<UIButton>().enabled = true;
				buttonObj.GetComponent<UIButton>().defaultColor = defaltButtonColor;
			}
			break;
		case 3:
			if(GlobalParam.langage == 0) buttonLabel.text = "外す";
			else buttonLabel.text = "Remove";
			break;
		case 5:
			if(GlobalParam.langage == 0) buttonLabel.text = "選択";
			else buttonLabel.text = "Choose";
			// Choosing is only allowed from rarity 3 up, the same rarities that open material
			// slots.
			if(itemDatas[12] < 3){
				buttonObj.GetComponent<UIButton>().enabled = false;
				buttonObj.GetComponent<UISprite>().color = noSaleColor;
			}else{
				buttonObj.GetComponent<UIButton>().enabled = true;
				buttonObj.GetComponent<UISprite>().color = defaltButtonColor;
			}
			break;
		case 6:
			if(GlobalParam.langage == 0) buttonLabel.text = "選択";
			else buttonLabel.text = "Choose";
			buttonObj.GetComponent<UIButton>().enabled = true;
			buttonObj.GetComponent<UISprite>().color = defaltButtonColor;
			break;
		default:
			buttonObj.SetActive(false);
			break;
		}
	
		//新アイテム取得してたら、NEW!!表示する
		if(newFlg) newMark.SetActive(true);	
	}
	/// <summary>
	/// (public)
	/// ボタンを押したらやる処理
	/// </summary>
	public void ChoiceButton(){
		// Uses the type value as changed by InstancePlate, not the value passed in.
		switch (type) {
		case 0:
			// Opens the change window only when exactly one window is open, then raises the count
			// so a second press does nothing.
			if(GlobalParam.WindowOpenCount == 1)
			{
				unitDetealWindow.OpenChangeItemWindow(itemIndex,itemPos);
				GlobalParam.WindowOpenCount++;
			}
			break;
		case 1:
			gameObject.SetActive(false);
			GlobalParam.WindowOpenFlg = false;
			break;
		case 2:
			// Sells only when no window is open, using the price at [14] and the list entry at
			// itemIndex.
			if(GlobalParam.WindowOpenCount == 0)
			{
				GameObject.FindWithTag("MainControoler").GetComponent<ShopControoler>().ItemSell(itemDatas[14],GetState.haveItemDataList[itemIndex].itemIndex);
			}
			break;
		case 3:
			if(GlobalParam.WindowOpenCount == 1)
			{
				unitDetealWindow.OutQuiteItem(itemPos,unitIndex);
			}
			break;
		case 5:
			// Passes the item ID, its rarity and its ItemData row.
			blackSmisControoler.OpenChoisItemWindow(itemDataIndex,itemDatas[12],itemDatas[0]);
			break;
		case 6:
			blackSmisControoler.MaterialReset(itemDataIndex,useMaterialFlg);
			break;
		}
	}

	/// <summary>
	/// (private)
	/// 追加効果が何かかいてるテキスト表示
	/// </summary>
	private void ShowBunasText(){
		bool _koukaFlg = false;
		bool _maKoukaFlg = false;
		// Cleared first because ShowAbrtyText adds to the label text.
		BigText.GetComponentInChildren<UILabel> ().text = string.Empty;
		// Three built-in effect pairs sit at [6,7], [8,9] and [10,11], and a kind of -1 marks an
		// empty pair. For example, i = 2 reads [10] and [11].
		for (int i = 0; i < 3; i++) {
			if(itemDatas[i*2+6] != -1){
				_koukaFlg |= ShowAbrtyText(i,itemDatas[i*2+6],itemDatas[i*2+7]);
			}
		}
		// Material effects are read only for items that have stored material data. The loop runs
		// materialNum times from the rarity switch: with materialNum 2 it reads pairs [1,2] and
		// [3,4].
		if(PlayerPrefs.HasKey("ItemMaterialData"+itemDataIndex)){
			for (int i = 0; i < materialNum; i++) {
				if(itemMaterialData[i*2+1] != -1){
					_maKoukaFlg |= ShowAbrtyText(i,itemMaterialData[i*2+1],itemMaterialData[i*2+2]);
				}
			}
		}

		// The "None" text appears only when neither pass reports a shown effect. Each flag is true
		// once any pair it handled wrote an effect line.
		if (!_koukaFlg && !_maKoukaFlg) {
			if(GlobalParam.langage == 0)BigText.GetComponentInChildren<UILabel>().text = "特殊効果:なし";
			else BigText.GetComponentInChildren<UILabel>().text = "Special effects: None";
		}
	}

	/// <summary>
	/// (private)
	/// 追加効果テキスト表示
	/// </summary>
	/// <returns><c>true</c>, if text was shown, <c>false</c> otherwise.</returns>
	/// <param name="i">The index.</param>
	/// <param name="type">Type.</param>
	/// <param name="koukaNum">Kouka number.</param>
	private bool ShowAbrtyText(int i,int type,int koukaNum)
	{
		bool _koukaFlg = false;
		// Kinds 0 to 18 write an effect line and report true. An unknown kind reports false.
		switch (type) {
		case 0:
			if(GlobalParam.langage == 0) BigText.GetComponentInChildren<UILabel>().text += "火属性の力を[fff700]" + koukaNum + "%[-]帯びる";
			else BigText.GetComponentInChildren<UILabel>().text += "[fff700]+" + koukaNum + "%[-] fire element.";
			_koukaFlg = true;
			break;
		case 1:
			if(GlobalParam.langage == 0) BigText.GetComponentInChildren<UILabel>().text += "光属性の力を[fff700]" + koukaNum + "%[-]帯びる";
			else BigText.GetComponentInChildren<UILabel>().text += "[fff700]+" + koukaNum + "%[-] light element.";
			_koukaFlg = true;
			break;
		case 2:
			if(GlobalParam.langage == 0)BigText.GetComponentInChildren<UILabel>().text += "地属性の力を[fff700]" + koukaNum + "%[-]帯びる";
			else BigText.GetComponentInChildren<UILabel>().text += "[fff700]+" + koukaNum + "%[-] earth element.";
			_koukaFlg = true;
			break;
		case 3:
			if(GlobalParam.langage == 0)BigText.GetComponentInChildren<UILabel>().text += "魔法チャージ速度[fff700]" + koukaNum + "%[-]UP";
			else BigText.GetComponentInChildren<UILabel>().text += "[fff700]+" + koukaNum + "%[-] magic charging speed.";
			_koukaFlg = true;
			break;
		case 4:
			if(GlobalParam.langage == 0)BigText.GetComponentInChildren<UILabel>().text += "HPが3秒毎に[fff700]" + koukaNum + "%[-]回復";
			else BigText.GetComponentInChildren<UILabel>().text += "Restores [fff700]" + koukaNum + "%[-] of HP every 3 seconds.";
			_koukaFlg = true;
			break;
		case 5:
			if(GlobalParam.langage == 0)BigText.GetComponentInChildren<UILabel>().text += "宝箱ドロップ率[fff700]" + koukaNum + "%[-]UP";
			else BigText.GetComponentInChildren<UILabel>().text += "[fff700]+" + koukaNum + "%[-] treasure chest drop rate.";
			_koukaFlg = true;
			break;
		case 6:
			if(GlobalParam.langage == 0)BigText.GetComponentInChildren<UILabel>().text += "魔法威力[fff700]" + koukaNum + "%[-]UP";
			else BigText.GetComponentInChildren<UILabel>().text += "[fff700]+" + koukaNum + "%[-] magic power.";
			_koukaFlg = true;
			break;
		case 7:
			if(GlobalParam.langage == 0)BigText.GetComponentInChildren<UILabel>().text += "獲得Gold[fff700]" + koukaNum + "%[-]UP";
			else BigText.GetComponentInChildren<UILabel>().text += "[fff700]+" + koukaNum + "%[-] gold earned.";
			_koukaFlg = true;
			break;
		case 8:
			if(GlobalParam.langage == 0)BigText.GetComponentInChildren<UILabel>().text += "獲得トレジャーポイント[fff700]" + koukaNum + "%[-]UP";
			else BigText.GetComponentInChildren<UILabel>().text += "[fff700]+" + koukaNum + "%[-] treasure points earned.";
			_koukaFlg = true;
			break;
		case 9:
			if(GlobalParam.langage == 0)BigText.GetComponentInChildren<UILabel>().text += "攻撃回数[fff700]" + koukaNum + "回[-]増加";
			else BigText.GetComponentInChildren<UILabel>().text += "Grants [fff700]" + koukaNum + "[-] additional attack.";
			_koukaFlg = true;
			break;
		case 10:
			if(GlobalParam.langage == 0)BigText.GetComponentInChildren<UILabel>().text += "攻撃力[fff700]" + koukaNum + "%[-]UP";
			else BigText.GetComponentInChildren<UILabel>().text += "[fff700]+" + koukaNum + "%[-] ATK.";
			_koukaFlg = true;
			break;
		case 11:
			if(GlobalParam.langage == 0)BigText.GetComponentInChildren<UILabel>().text += "HP[fff700]" + koukaNum + "%[-]UP";
			else BigText.GetComponentInChildren<UILabel>().text += "[fff700]+" + koukaNum + "%[-] HP.";
			_koukaFlg = true;
			break;
		case 12:
			if(GlobalParam.langage == 0)BigText.GetComponentInChildren<UILabel>().text += "攻撃速度[fff700]" + koukaNum + "%[-]UP";
			else BigText.GetComponentInChildren<UILabel>().text += "[fff700]+" + koukaNum + "%[-] attack speed.";
			_koukaFlg = true;
			break;
		case 13:
			// Kinds 13 and 14 show tenths: a value of 5 shows "+0.5".
			if(GlobalParam.langage == 0)BigText.GetComponentInChildren<UILabel>().text += "弾速[fff700]+" + (koukaNum * 0.1f) + "[-]";
			else BigText.GetComponentInChildren<UILabel>().text += "[fff700]+" + (koukaNum * 0.1f) + "[-] bullet speed.";
			_koukaFlg = true;
			break;
		case 14:
			if(GlobalParam.langage == 0)BigText.GetComponentInChildren<UILabel>().text += "飛距離[fff700]+" + (koukaNum * 0.1f) + "[-]";
			else BigText.GetComponentInChildren<UILabel>().text += "[fff700]+" + (koukaNum * 0.1f) + "[-] range.";
			_koukaFlg = true;
			break;
		case 15:
			if(GlobalParam.langage == 0)BigText.GetComponentInChildren<UILabel>().text += "[fff700]ホーミング効果[-]追加";
			else BigText.GetComponentInChildren<UILabel>().text += "[fff700]homing[-] effect.";
			_koukaFlg = true;
			break;
		case 16:
			if(GlobalParam.langage == 0)BigText.GetComponentInChildren<UILabel>().text += "[fff700]爆発効果[-]追加";
			else BigText.GetComponentInChildren<UILabel>().text += "[fff700]explosive[-] effect.";
			_koukaFlg = true;
			break;
		case 17:
			if(GlobalParam.langage == 0)BigText.GetComponentInChildren<UILabel>().text += "[fff700]貫通効果[-]追加";
			else BigText.GetComponentInChildren<UILabel>().text += "[fff700]piercing[-] effect.";
			_koukaFlg = true;
			break;
		case 18:
			if(GlobalParam.langage == 0)BigText.GetComponentInChildren<UILabel>().text += "[fff700]オブジェクト破壊[-]追加";
			else BigText.GetComponentInChildren<UILabel>().text += "[fff700]object breaking[-] effect.";
			_koukaFlg = true;
			break;
		}
		// A line break is added even for an unknown kind, which leaves a blank line.
		BigText.GetComponentInChildren<UILabel>().text += "\n"; //改行
		return _koukaFlg;
	}

	/// <summary>
	/// (private)
	/// アイテムの詳細表示をするやつ
	/// </summary>
	/// <param name="num">アイテムシートの何番目か</param>
	private void SetItemNum(int num){

		// num is an itemDatas index from 1 up, and the matching label is num - 1. Column 17 of the
		// item's ItemData row picks the style: 0 shows the plain value, anything else shows a
		// signed value.
		switch(num){
		// Stat 3 is shown in hundredths: 150 gives "1.50". In the plain style it always uses
		// stateColor[0]. In the signed style a negative value uses [0], and zero or more gets "+"
		// and [1].
		case 3:
			if(ItemData.ItemDatas[itemDatas[0],17] == 0){
				itemTextLabel[num - 1].text = (itemDatas[num] * 0.01f).ToString("f2");
				itemTextLabel[num-1].color =  stateColor[0];
			}else{
				if (itemDatas [num] < 0) {
					itemTextLabel [num - 1].text = (itemDatas [num] * 0.01f).ToString ("f2");
					itemTextLabel [num - 1].color = stateColor [0];
				} else {
					itemTextLabel [num - 1].text = "+" + (itemDatas [num] * 0.01f).ToString ("f2");
					itemTextLabel [num - 1].color = stateColor [1];
				}
			}
			break;
		// Stats 4 and 5 are shown in tenths: 25 gives "2.5". A positive value uses stateColor[0]
		// and anything else uses [1]; the signed style also adds "+" to positive values.
		case 4:
			if(ItemData.ItemDatas[itemDatas[0],17] == 0){
				itemTextLabel[num - 1].text = (itemDatas[num] * 0.1f).ToString("f1");
				if( itemDatas[num] > 0 ){
					itemTextLabel[num-1].color =  stateColor[0];
				}else{
					itemTextLabel[num-1].color = stateColor[1];
				}
			}else{
				if (itemDatas [num] > 0) {
					itemTextLabel [num - 1].text = "+" + (itemDatas [num] * 0.1f).ToString ("f1");
					itemTextLabel [num - 1].color = stateColor [0];
				} else {
					itemTextLabel [num - 1].text = (itemDatas [num] * 0.1f).ToString ("f1");
					itemTextLabel [num - 1].color = stateColor [1];	
				}
			}
			break;
		case 5:
			if(ItemData.ItemDatas[itemDatas[0],17] == 0){
				itemTextLabel[num - 1].text = (itemDatas[num] * 0.1f).ToString("f1");
				if( itemDatas[num] > 0 ){
					itemTextLabel[num-1].color =  stateColor[0];
				}else{
					itemTextLabel[num-1].color = stateColor[1];
				}
			}else{
				if (itemDatas [num] > 0) {
					itemTextLabel [num - 1].text = "+" + (itemDatas [num] * 0.1f).ToString ("f1");
					itemTextLabel [num - 1].color = stateColor [0];
				} else {
					itemTextLabel [num - 1].text = (itemDatas [num] * 0.1f).ToString ("f1");
					itemTextLabel [num - 1].color = stateColor [1];		
				}
			}
			break;
		// Other stats are shown as whole numbers, with positive values in stateColor[0] and zero
		// or less in stateColor[1].
		default:
			itemTextLabel[num - 1].text = itemDatas[num].ToString();
			if( itemDatas[num] > 0 ){
				itemTextLabel[num-1].color =  stateColor[0];
			}else{
				itemTextLabel[num-1].color = stateColor[1];
			}
			break;
		}
	}

	/// <summary>
	/// (private)
	/// タイプ表示
	/// </summary>
	private void ShowItemType()
	{
		typeLabel.color = ProtectColor;
		// Column 16 of the item's ItemData row selects the entry in the kind-name arrays.
		if(GlobalParam.langage == 0)typeLabel.text = ItemData.ItemKindNameJp[ItemData.ItemDatas[itemDatas[0],16]];
		else typeLabel.text = ItemData.ItemKindNameEn[ItemData.ItemDatas[itemDatas[0],16]];
	}

	/// <summary>
	/// (private)
	/// レアリティ表示
	/// </summary>
	private void ShowRearty()
	{
		// A rarity outside 0 to 5 leaves the label text and color as they were last set.
		switch (itemDatas[12]) {
		case 0:
			raretyLabel.text = "COMMON";
			raretyLabel.color = rarertyColor[0];
			break;
		case 1:
			raretyLabel.text = "UNCOMMON";
			raretyLabel.color = rarertyColor[1];
			break;
		case 2:
			raretyLabel.text = "RARE";
			raretyLabel.color = rarertyColor[2];
			break;
		case 3:
			raretyLabel.text = "S.RARE";
			raretyLabel.color = rarertyColor[3];
			break;
		case 4:
			raretyLabel.text = "LEGEND";
			raretyLabel.color = rarertyColor[4];
			break;
		case 5:
			raretyLabel.text = "UNIQUE";
			raretyLabel.color = rarertyColor[5];
			break;
		}
	}

	/// <summary>
	/// (public)
	/// 鍵機能使った時
	/// </summary>
	public void ProtectionButton(){
		// Switches the lock. Unlocking deletes the key, which GetInt then reads as 0.
		if (PlayerPrefs.GetInt("ProtectionItem" + itemDataIndex) == 1) {
			PlayerPrefs.DeleteKey("ProtectionItem" + itemDataIndex);
			itemRockMark.GetComponent<UISprite>().color = noProtectColor;
			itemRockMark.GetComponent<UIButton>().normalSprite = "unlock_01";
			// The sell button is only changed on a sell card (type 2) with itemPos -1, the only
			// case where type 2 survives InstancePlate.
			if(type == 2 && itemPos == -1){
				if(GlobalParam.langage == 0) buttonLabel.text = "売却\n" + "[ffcc00]" + itemDatas[14] + "G[-]";
				else buttonLabel.text = "Sell\n" + "[ffcc00]" + itemDatas[14] + "G[-]";
				buttonObj.GetComponent<UIButton>().enabled = true;
			}
		}else{
			PlayerPrefs.SetInt("ProtectionItem" + itemDataIndex,1);
			itemRockMark.GetComponent<UISprite>().color = ProtectColor;
			itemRockMark.GetComponent<UIButton>().normalSprite = "lock_01";
			if(type == 2 && itemPos == -1 && PlayerPrefs.GetInt ("ProtectionItem" + itemDataIndex) == 1){
				buttonObj.GetComponent<UIButton>().enabled = false;
				if(GlobalParam.langage == 0) buttonObj.GetComponentInChildren<UILabel>().text = "売却不可";
				else buttonObj.GetComponentInChildren<UILabel>().text = "Not sold";
			}
		}
	}

	/// <summary>
	/// (private)
	/// マテリアルが何個刻印されているかの処理
	/// 要は Plateに宝石何個ついてるかです
	/// </summary>
	/// <param name="_materialNum">Material number.</param>
	private void ShowMaterial(int _materialNum){
		// Reset on each call so the flag matches only the current item's slots.
		useMaterialFlg = false;
		materialNum = _materialNum;
		// With no stored data, all open slots get "material_51". With stored data, slots at or
		// past the count in [0] get "material_42": materialNum 3 with a count of 1 gives slot 0
		// "material_51", slots 1 and 2 "material_42", and sets the flag.
		int _sakur = materialNum;
		if (PlayerPrefs.HasKey ("ItemMaterialData" + itemDataIndex)) {
			itemMaterialData = GetState.ItemMaterialIndexData(itemDataIndex);
			_sakur = itemMaterialData[0];
		}

		for (int i = 0; i < materialObj.Length; i++) {
			// When column 17 of the item's row is not 0, every slot is hidden, whatever the
			// rarity.
			if(ItemData.ItemDatas[itemDatas[0],17] == 0){
				if(i < materialNum){
					materialObj[i].SetActive(true);
					if(_sakur <= i){
						materialObj[i].GetComponent<UISprite>().spriteName = "material_42";
						useMaterialFlg = true;
					}
					else materialObj[i].GetComponent<UISprite>().spriteName = "material_51";
				}else materialObj[i].SetActive(false);
			}else{
				materialObj[i].SetActive(false);
			}
		}
	}
}
