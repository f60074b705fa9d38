using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The example host, Unity's part for the item list: it loads the save, builds the scene, runs the
/// frames, prints the screen and turns typed commands into clicks and drags. At the end of input it
/// writes the save back.
/// </summary>
public static class Program
{
	const string Usage = "usage: SAVEFILE TYPE [ITEMPOS UNITINDEX] (TYPE 0 unit, 1 detail, 2 shop, 5 smith); then tap N | lock N | drag D";

	public static void Main(string[] args){
		if (args.Length != 2 && args.Length != 4) {
			Console.WriteLine(Usage);
			return;
		}
		PlayerPrefs.Load(args[0]);
		Scene scene = new Scene(int.Parse(args[1]), args.Length > 2 ? int.Parse(args[2]) : -1, args.Length > 2 ? int.Parse(args[3]) : 0);
		scene.Frames();
		Print(scene);
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (Command(scene, line.Split(' ', StringSplitOptions.RemoveEmptyEntries))) Print(scene);
			else Console.WriteLine(Usage);
		}
		PlayerPrefs.Save();
	}

	// tap N and lock N click a card on screen (the smith's choice card comes after the list's); drag D drags the list.
	private static bool Command(Scene scene,string[] words){
		ItemPlate[] cards = scene.Cards();
		float distance;
		int n;
		if (words.Length != 2) return false;
		if (words[0] == "drag" && float.TryParse(words[1], out distance)) {
			scene.Drag(distance);
			return true;
		}
		if (!int.TryParse(words[1], out n) || n < 0 || n >= cards.Length || !scene.Visible(cards[n])) return false;
		if (words[0] == "tap") cards[n].buttonObj.GetComponent<UIButton>().OnClick();
		else if (words[0] == "lock") cards[n].itemRockMark.GetComponent<UIButton>().OnClick();
		else return false;
		scene.Frames();
		return true;
	}

	// The cards on screen top to bottom, then the smith's choice card while its window is open.
	private static void Print(Scene scene){
		ItemPlate[] cards = scene.Cards();
		Console.WriteLine("---- Gold " + PlayerPrefs.GetInt("Gold"));
		foreach (ItemPlate p in cards.Where(scene.Visible).OrderBy(p => p == scene.choisPlate).ThenByDescending(p => p.transform.position.y)) {
			string effects = Plain(p.BigText.GetComponentInChildren<UILabel>().text).TrimEnd('\n').Replace("\n", " / ");
			string sockets = string.Join(" ", p.materialObj.Where(m => m.activeSelf).Select(m => m.GetComponent<UISprite>().spriteName));
			Console.WriteLine((p == scene.choisPlate ? "choice " : "") + "#" + Array.IndexOf(cards, p) + " " + p.itemNameLabel.text + " | " + p.raretyLabel.text + " | " + p.typeLabel.text + " | frame " + p.shaine.width);
			Console.WriteLine("   " + string.Join("  ", p.itemTextLabel.Select(l => l.text)) + " | " + effects);
			Console.WriteLine("   [" + Plain(p.buttonLabel.text).Replace("\n", " ") + "]" + (p.buttonObj.GetComponent<UIButton>().enabled ? "" : " (off)")
			                  + (p.itemRockMark.GetComponent<UIButton>().normalSprite == "lock_01" ? " locked" : "") + (p.newMark.activeSelf ? " NEW" : "") + " | sockets: " + sockets);
		}
	}

	// Drops NGUI's colour marks, such as [fff700] and [-].
	private static string Plain(string text){ return Regex.Replace(text, @"\[([0-9a-f]{6}|-)\]", ""); }
}
