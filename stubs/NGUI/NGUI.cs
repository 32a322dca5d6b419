// Replacement of the NGUI widgets that the game's scripts use: a label's text, a texture's image,
// a slider's value and the UI camera. The host reads and sets them; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

public class UICamera : MonoBehaviour { }
