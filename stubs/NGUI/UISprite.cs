// Stand-in for NGUI's widgets UISprite, UILabel and UIButton, and its TweenScale: values only, nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public float fillAmount = 1;
	public Color color = Color.white;
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
	public string pressedSprite;
}

public class TweenScale : MonoBehaviour
{
}
