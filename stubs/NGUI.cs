// Stand-in for NGUI's widgets, which can't be had here: only the members this project calls, written
// from their callers. Nothing is drawn; the fields hold what would be.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public Color color;
	public int width;
	public int height;
}

public class UIButton : MonoBehaviour
{
	public Color defaultColor;
	public string normalSprite;
	public System.Action onClick;

	// A click reaches the handler only while the button is enabled.
	public void OnClick(){
		if (enabled && onClick != null) onClick();
	}
}

public class UIGrid : MonoBehaviour
{
}
