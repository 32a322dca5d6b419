/*
 * Reveals a fixed loading message in a UILabel one character every 0.2 seconds, then deactivates
 * its own game object 1.5 seconds after the full text shows.
 */
using UnityEngine;

public class TypeWriterEffect : MonoBehaviour {

    public UILabel loading;
    const float WAIT_TIME = 0.2f;
    const string wholeText = "Please Wait\nLoading Mission ... ";

    string typewriterText = string.Empty;
    float waitTimer;
    int currentIndex;

    /// <summary>
    /// Resetting here replays the effect from the first character each time the object is enabled.
    /// </summary>
    void OnEnable(){
        typewriterText = string.Empty;
        currentIndex = 0;
    }

    void Update(){
        waitTimer += Time.deltaTime;
        if(waitTimer > WAIT_TIME && currentIndex < wholeText.Length){
            typewriterText += wholeText[currentIndex];
            waitTimer = 0f;
            currentIndex++;
        }

        loading.text = typewriterText;

        // The IsInvoking check keeps a fresh Invoke from being scheduled every frame during the
        // wait.
        if(wholeText.Length == typewriterText.Length && !IsInvoking("DisableThisGameObject")){
            Invoke("DisableThisGameObject",1.5f);
        }
    }
    void DisableThisGameObject(){
        this.gameObject.SetActive(false);
    }
}
