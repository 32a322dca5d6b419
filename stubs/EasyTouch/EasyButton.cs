// Replacement of EasyTouch's EasyButton: when the button is released, the static On_ButtonUp event
// is raised with the button's name.
using UnityEngine;

public class EasyButton : MonoBehaviour
{
	public delegate void ButtonUpHandler(string buttonName);

	public static event ButtonUpHandler On_ButtonUp;

	/// <summary>The touch on this button ends.</summary>
	public void Release()
	{
		if (On_ButtonUp != null) On_ButtonUp(gameObject.name);
	}
}
