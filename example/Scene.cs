using System.Linq;
using UnityEngine;

/// <summary>
/// The scene Unity would load for the item list, built in code: the host's part, no game logic.
/// A list panel with a row-0 anchor and seven cards below it, the smith's choice window with its
/// card, the controllers, and the main camera, whose view lies inside the limits of the cards'
/// scroll check (y 1.6 and -1.76).
/// </summary>
public class Scene
{
	public const float Row0 = 1.3f;
	public const float Margin = 0.4415f;

	public GameObject panel;
	public ItemPlate[] plates = new ItemPlate[7];
	public ItemPlate choisPlate;
	public Camera camera;

	public Scene(int type,int itemPos,int unitIndex){
		Engine.NewScene();
		GameObject cameraObj = new GameObject("Main Camera");
		cameraObj.tag = "MainCamera";
		cameraObj.transform.position = new Vector3(0, -0.08f, -10);
		camera = cameraObj.AddComponent<Camera>();
		camera.orthographicSize = 1.62f;

		GameObject controller = new GameObject("Controller");
		controller.tag = "MainControoler";
		ShopControoler shop = controller.AddComponent<ShopControoler>();
		BlackSmisControoler smith = controller.AddComponent<BlackSmisControoler>();
		smith.unitIndex = unitIndex;

		// The unit window is open only in a unit list.
		GameObject unitWindowObj = new GameObject("UnitDetealWindow");
		unitWindowObj.SetActive(type == 0);
		UnitDetealWindow unitWindow = unitWindowObj.AddComponent<UnitDetealWindow>();
		unitWindow.unitIndex = unitIndex;

		panel = new GameObject("ItemList");
		ItemListWindow list = panel.AddComponent<ItemListWindow>();
		list.type = type;
		list.itemPos = itemPos;
		list.unitIndex = unitIndex;
		list.plates = plates;
		shop.itemListWindow = smith.itemListWindow = unitWindow.itemListWindow = list;
		GameObject anchor = Child("Row0", panel);
		anchor.transform.position = new Vector3(0, Row0, 0);
		for (int i = 0; i < plates.Length; i++) {
			plates[i] = Plate("ItemPlate" + i, panel, anchor, Row0 - Margin * i, unitWindow, smith);
		}

		smith.choisItemWindow = new GameObject("ChoisItemWindow");
		smith.choisItemWindow.SetActive(false);
		choisPlate = smith.choisItemPlate = Plate("ChoisItemPlate", smith.choisItemWindow, smith.choisItemWindow, 0, unitWindow, smith);
	}

	public ItemPlate[] Cards(){ return plates.Append(choisPlate).ToArray(); }

	// A list card is on screen while the camera sees it; the choice card while its window is open.
	public bool Visible(ItemPlate plate){
		return plate == choisPlate ? plate.gameObject.activeInHierarchy : camera.Sees(plate.gameObject);
	}

	// A drag moves the list up by distance (negative: down); the cards then settle.
	public void Drag(float distance){
		panel.transform.position += new Vector3(0, distance, 0);
		Frames();
	}

	// Runs frames until no card has moved for three of them.
	public void Frames(){
		for (int still = 0; still < 3; ) {
			float[] before = plates.Select(p => p.transform.position.y).ToArray();
			Engine.Frame(0.02f);
			still = before.SequenceEqual(plates.Select(p => p.transform.position.y)) ? still + 1 : 0;
		}
	}

	// One card as the prefab makes it: every field that ItemPlate reads wired to a child with its widget.
	private static ItemPlate Plate(string name,GameObject parent,GameObject startPlate,float y,UnitDetealWindow unitWindow,BlackSmisControoler smith){
		GameObject card = Child(name, parent);
		card.transform.position = new Vector3(0, y, 0);
		ItemPlate plate = card.AddComponent<ItemPlate>();
		plate.startPlate = startPlate;
		plate.unitDetealWindow = unitWindow;
		plate.blackSmisControoler = smith;
		plate.itemNameLabel = Child("Name", card).AddComponent<UILabel>();
		plate.raretyLabel = Child("Rarety", card).AddComponent<UILabel>();
		plate.typeLabel = Child("Type", card).AddComponent<UILabel>();
		plate.itemIcon = Child("Icon", card).AddComponent<UISprite>();
		plate.shaine = Child("Shaine", card).AddComponent<UISprite>();
		plate.shaine.width = plate.shaine.height = 100;
		plate.newMark = Child("New", card);
		plate.newMark.SetActive(false);
		plate.itemRockMark = Child("Lock", card);
		plate.itemRockMark.AddComponent<UISprite>();
		plate.itemRockMark.AddComponent<UIButton>().onClick = plate.ProtectionButton;
		plate.buttonObj = Child("Button", card);
		plate.buttonObj.AddComponent<UISprite>();
		plate.buttonObj.AddComponent<UIButton>().onClick = plate.ChoiceButton;
		plate.buttonLabel = Child("Label", plate.buttonObj).AddComponent<UILabel>();
		plate.BigText = Child("BigText", card);
		GameObject grid = Child("Grid", plate.BigText);
		grid.AddComponent<UIGrid>();
		grid.AddComponent<UILabel>();
		plate.textObj = new GameObject[5];
		plate.itemTextLabel = new UILabel[5];
		for (int i = 0; i < 5; i++) {
			plate.textObj[i] = Child("Text" + i, card);
			plate.itemTextLabel[i] = plate.textObj[i].AddComponent<UILabel>();
		}
		plate.materialObj = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			plate.materialObj[i] = Child("Material" + i, card);
			plate.materialObj[i].AddComponent<UISprite>();
		}
		plate.FlameColor = new Color[6];
		plate.rarertyColor = new Color[6];
		plate.stateColor = new Color[2];
		return plate;
	}

	private static GameObject Child(string name,GameObject parent){
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}
}
