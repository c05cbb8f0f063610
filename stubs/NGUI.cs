// Stand-ins for the NGUI widgets that the scripts use: the fields they set, which the host shows;
// nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public int depth;
}

public class UISprite : UIWidget {
	public string spriteName;
}

public class UILabel : UIWidget {
	public string text;
}

public class UITexture : UIWidget { }

public class UISlider : MonoBehaviour {
	public float sliderValue;
}

public class UISpriteAnimation : MonoBehaviour {
	public string namePrefix;
}
