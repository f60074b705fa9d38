using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's state is static, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ItemPlateTests
{
	// S.RARE, Lv.3, stat 2 zero, fire 20%, sells for 500.
	const string Sword = "0,120,0,150,25,30,0,20,-1,0,-1,0,3,0,500,2";
	// UNCOMMON bow, no effects.
	const string Bow = "2,70,400,80,60,80,-1,0,-1,0,-1,0,1,0,150,0";

	public ItemPlateTests(){
		PlayerPrefs.DeleteAll();
		GlobalParam.langage = 0;
		GlobalParam.WindowOpenCount = 0;
	}

	static void Item(int i,string data){
		PlayerPrefs.SetString("ItemData" + i, data);
		PlayerPrefs.SetInt("ItemNum", Math.Max(PlayerPrefs.GetInt("ItemNum"), i + 1));
	}

	// Item i of a numbered list: a common sword of level i+2 that sells for 10+i.
	static void Items(int count){
		for (int i = 0; i < count; i++) Item(i, "0,1,1,1,1,1,-1,0,-1,0,-1,0,0,0," + (10 + i) + "," + (i + 1));
	}
	static string Lv(int i){ return "ブロンズソード Lv." + (i + 2); }

	static Scene Open(int type,int itemPos = -1){
		Scene scene = new Scene(type, itemPos, 0);
		scene.Frames();
		return scene;
	}

	// The names on the cards on screen, top to bottom.
	static string[] Shown(Scene scene){
		return scene.plates.Where(scene.Visible).OrderByDescending(p => p.transform.position.y).Select(p => p.itemNameLabel.text).ToArray();
	}

	static void Tap(ItemPlate plate){ plate.buttonObj.GetComponent<UIButton>().OnClick(); }
	static void Lock(ItemPlate plate){ plate.itemRockMark.GetComponent<UIButton>().OnClick(); }
	static string Effects(ItemPlate plate){ return plate.BigText.GetComponentInChildren<UILabel>().text; }

	[Fact]
	public void CardShowsTheSavedItemInJapaneseAndEnglish(){
		Item(0, Sword);
		PlayerPrefs.SetString("ItemMaterialData0", "1,5,10");
		ItemPlate plate = Open(2).plates[0];
		Assert.Equal("ブロンズソード Lv.3", plate.itemNameLabel.text);
		Assert.Equal("S.RARE", plate.raretyLabel.text);
		Assert.Equal(new[] { "120", "-", "1.50", "2.5", "3.0" }, plate.itemTextLabel.Select(l => l.text));
		Assert.Equal("火属性の力を[fff700]20%[-]帯びる\n宝箱ドロップ率[fff700]10%[-]UP\n", Effects(plate));
		Assert.Equal("剣", plate.typeLabel.text);
		Assert.Equal("売却\n[ffcc00]500G[-]", plate.buttonLabel.text);
		Assert.Equal(180, plate.shaine.height);
		Assert.Equal("material_51", plate.materialObj[0].GetComponent<UISprite>().spriteName);
		Assert.False(plate.materialObj[1].activeSelf);

		GlobalParam.langage = 1;
		plate = Open(2).plates[0];
		Assert.Equal("Bronze Sword Lv.3", plate.itemNameLabel.text);
		Assert.Equal("[fff700]+20%[-] fire element.\n[fff700]+10%[-] treasure chest drop rate.\n", Effects(plate));
		Assert.Equal("Sword", plate.typeLabel.text);
		Assert.Equal("Sell\n[ffcc00]500G[-]", plate.buttonLabel.text);
	}

	[Fact]
	public void EquipAndRemoveChangeTheUnitsSlot(){
		Item(0, Sword);
		Item(1, Sword);
		Item(2, Bow);
		PlayerPrefs.SetInt("UnitItem0_0", -1);
		Scene scene = Open(0, 0);
		Assert.Equal(1, GlobalParam.WindowOpenCount);
		Assert.Equal("装備", scene.plates[2].buttonLabel.text);
		Assert.False(scene.plates[3].gameObject.activeSelf);
		Tap(scene.plates[2]);
		Assert.Equal(2, PlayerPrefs.GetInt("UnitItem0_0"));
		// The change window is open now: a second press does nothing.
		Assert.Equal(2, GlobalParam.WindowOpenCount);
		Tap(scene.plates[1]);
		Assert.Equal(2, PlayerPrefs.GetInt("UnitItem0_0"));

		GlobalParam.WindowOpenCount = 0;
		scene = Open(0, 0);
		Assert.Equal("ロングボウ", scene.plates[0].itemNameLabel.text);
		Assert.Equal("外す", scene.plates[0].buttonLabel.text);
		Tap(scene.plates[0]);
		Assert.Equal(-1, PlayerPrefs.GetInt("UnitItem0_0"));
	}

	[Fact]
	public void CloseHidesTheDetailCard(){
		Item(0, Sword);
		GlobalParam.WindowOpenFlg = true;
		ItemPlate plate = Open(1).plates[0];
		Assert.Equal("CLOSE", plate.buttonLabel.text);
		Tap(plate);
		Assert.False(plate.gameObject.activeSelf);
		Assert.False(GlobalParam.WindowOpenFlg);
	}

	[Fact]
	public void ALockedItemCantBeSoldUntilItIsUnlocked(){
		Item(0, Sword);
		Item(1, Bow);
		PlayerPrefs.SetInt("ProtectionItem0", 1);
		Scene scene = Open(2);
		ItemPlate locked = scene.plates[0], open = scene.plates[1];
		Assert.Equal("売却不可", locked.buttonLabel.text);
		Lock(open);
		Assert.Equal(1, PlayerPrefs.GetInt("ProtectionItem1"));
		Assert.Equal("売却不可", open.buttonLabel.text);
		Tap(locked);
		Tap(open);
		Assert.Equal(0, PlayerPrefs.GetInt("Gold"));

		Lock(locked);
		Assert.False(PlayerPrefs.HasKey("ProtectionItem0"));
		Assert.Equal("売却\n[ffcc00]500G[-]", locked.buttonLabel.text);
		Tap(locked);
		Assert.Equal(500, PlayerPrefs.GetInt("Gold"));
		Assert.False(PlayerPrefs.HasKey("ItemData0"));
		Assert.Equal(1, GetState.haveItemDataList.Single().itemIndex);
	}

	[Fact]
	public void SmithChoosesARareItemAndResetsItsMaterials(){
		Item(0, Bow);
		Item(1, Sword);
		PlayerPrefs.SetString("ItemMaterialData1", "1,5,10");
		Scene scene = Open(5);
		Tap(scene.plates[0]);
		Assert.False(scene.choisPlate.gameObject.activeInHierarchy);
		Tap(scene.plates[1]);
		Assert.True(scene.choisPlate.gameObject.activeInHierarchy);
		Assert.Equal("選択", scene.choisPlate.buttonLabel.text);
		Assert.Contains("宝箱ドロップ率", Effects(scene.choisPlate));
		Tap(scene.choisPlate);
		Assert.False(PlayerPrefs.HasKey("ItemMaterialData1"));
		Assert.DoesNotContain("宝箱ドロップ率", Effects(scene.choisPlate));
	}

	[Fact]
	public void ListFillsSevenCardsInOrderWithTheEquippedItemFirst(){
		Items(9);
		PlayerPrefs.SetInt("UnitItem0_0", 5);
		Scene scene = Open(0, 0);
		Assert.Equal(new[] { 5, 0, 1, 2, 3, 4, 5 }.Select(Lv), Shown(scene));
		Assert.Equal("外す", scene.plates[0].buttonLabel.text);
		Assert.Equal("装備", scene.plates[1].buttonLabel.text);
	}

	[Fact]
	public void DraggingPastTheLastCardAndBackRefillsTheMovedCards(){
		Items(10);
		Scene scene = Open(2);
		scene.Drag(7 * Scene.Margin);
		Assert.Equal(new[] { 7, 8, 9 }.Select(Lv), Shown(scene));
		Assert.Equal(Lv(7), scene.plates[0].itemNameLabel.text);
		scene.Drag(-7 * Scene.Margin);
		Assert.Equal(Enumerable.Range(0, 7).Select(Lv), Shown(scene));
	}

	[Fact]
	public void ASaleFromTheRefilledListSellsTheItemTheCardShows(){
		Items(3);
		Scene scene = Open(2);
		Tap(scene.plates[0]);
		Assert.Equal(new[] { 1, 2 }.Select(Lv), Shown(scene));
		Tap(scene.plates[0]);
		Assert.False(PlayerPrefs.HasKey("ItemData1"));
		Assert.Equal(10 + 11, PlayerPrefs.GetInt("Gold"));

		// Selling the last item at the bottom of a scrolled list leaves no gap on the way back up.
		Items(10);
		scene = Open(2);
		scene.Drag(3 * Scene.Margin);
		Tap(scene.plates.First(p => p.itemNameLabel.text == Lv(9)));
		scene.Drag(-3 * Scene.Margin);
		Assert.Equal(Enumerable.Range(0, 7).Select(Lv), Shown(scene));
	}

	[Fact]
	public void EffectsOfEveryKindAreShownAndNoneOnlyWithoutAny(){
		Item(0, "0,1,1,1,1,1,10,15,-1,0,-1,0,0,0,10,0");
		Item(1, "0,1,1,1,1,1,0,20,12,5,-1,0,0,0,10,0");
		Item(2, "0,1,1,1,1,1,-1,0,-1,0,-1,0,3,0,10,0");
		PlayerPrefs.SetString("ItemMaterialData2", "1,11,5");
		Item(3, Bow);
		Scene scene = Open(2);
		Assert.Equal("攻撃力[fff700]15%[-]UP\n", Effects(scene.plates[0]));
		Assert.Equal("火属性の力を[fff700]20%[-]帯びる\n攻撃速度[fff700]5%[-]UP\n", Effects(scene.plates[1]));
		Assert.Equal("HP[fff700]5%[-]UP\n", Effects(scene.plates[2]));
		Assert.Equal("特殊効果:なし", Effects(scene.plates[3]));
	}

	[Fact]
	public void ANegativeModifierInStatFiveShowsItsValue(){
		Item(0, "3,0,0,-20,5,-5,-1,0,-1,0,-1,0,2,0,300,0");
		Assert.Equal(new[] { "-", "-", "-0.20", "+0.5", "-0.5" }, Open(2).plates[0].itemTextLabel.Select(l => l.text));
	}

	[Fact]
	public void BulletSpeedAndRangeShowTheSameFigureInEnglishAsInJapanese(){
		GlobalParam.langage = 1;
		Item(0, "0,1,1,1,1,1,13,5,14,15,-1,0,0,0,10,0");
		Assert.Equal("[fff700]+0.5[-] bullet speed.\n[fff700]+1.5[-] range.\n", Effects(Open(2).plates[0]));
	}

	[Fact]
	public void TheLastItemOfASevenItemUnitListCanBeReached(){
		Items(7);
		PlayerPrefs.SetInt("UnitItem0_0", 3);
		Scene scene = Open(0, 0);
		scene.Drag(Scene.Margin);
		Assert.Equal(Lv(6), Shown(scene).Last());
	}
}
