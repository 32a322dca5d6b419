using UnityEngine;

public class ExitButton : MonoBehaviour {
    // Add subscription to events
    void OnEnable() {
        EasyButton.On_ButtonUp += On_ButtonUp;
    }
    
    // Remove subscription to events
    void OnDisable() {
        EasyButton.On_ButtonUp -= On_ButtonUp;
    }
    
    // Remove subscription to events if the game object destroyed
    void OnDestroy() {
        EasyButton.On_ButtonUp -= On_ButtonUp;
    }
    
    // Triggered on button up
    private void On_ButtonUp (string buttonName) 
    {
		// Any EasyButton release loads StartMenu, because buttonName is never checked.
		Application.LoadLevel("StartMenu");
    }
}
