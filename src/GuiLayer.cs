/*
 * Draws a title bar and a Main menu button that loads the StartMenu scene.
 */
using UnityEngine;

public class GuiLayer : MonoBehaviour
{
	void OnGUI ()
	{
		const float WIDTH = 1024;
		const float HEIGHT = 768;
		// Scales 1024x768 design coordinates to the actual screen size.
		GUI.matrix = Matrix4x4.Scale (new Vector3 (Screen.width / WIDTH, Screen.height / HEIGHT, 1)); 
		
		GUI.Box (new Rect (0f, -4f, WIDTH, 30), string.Empty);
		GUILayout.Label ("Multi layers example");	
		
		if (GUI.Button (new Rect (WIDTH / 2 - 200 / 2, HEIGHT - 50 - 18, 200, 50), "Main menu")) {
			Application.LoadLevel("StartMenu");
			}
	}
}
