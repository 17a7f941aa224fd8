// Stand-in for NGUI's widgets (UIWidget, UISprite, UILabel) and UIAtlas: the data the scripts set; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int depth;
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;
}

public class UILabel : UIWidget
{
	public string text;
}

public class UIAtlas : MonoBehaviour
{
}
