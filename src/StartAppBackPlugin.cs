using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Preloads an ad for the back-button handling.
		StartApp.StartAppWrapper.loadAd();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)){
			// If the ad SDK does not handle the back key, the application quits.
			if (!StartApp.StartAppWrapper.onBackPressed(this.gameObject.name)){
				exit();
			}
		}
	}
	
	void exit(){
		Application.Quit();
	}
}
