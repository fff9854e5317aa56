/*
 * Reports an app activation to the Facebook SDK on startup and on each resume from pause,
 * initializing the SDK first if needed and activating in its completion callback.
 */
using UnityEngine;
using Facebook.Unity;

public class FacebookManager : MonoBehaviour {

	// Awake function from Unity's MonoBehavior
	void Awake ()
	{
		if (FB.IsInitialized) {
			FB.ActivateApp();
		} else {
			//Handle FB.Init
			FB.Init( () => {
				FB.ActivateApp();
			});
		}
	}

	void OnApplicationPause (bool pauseStatus) {

		// A false pauseStatus means the app is coming back to the foreground.
		if (!pauseStatus) {
			if (FB.IsInitialized) {
				FB.ActivateApp();
			} else {
				//Handle FB.Init
				FB.Init( () => {
					FB.ActivateApp();
				});
			}
		}

	}
}
