/*
 * Reloads the currently active scene by its build index, then asks AdsManager, when one exists,
 * for an immediate interstitial.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadNextLevel : MonoBehaviour {

    public void loadNextLevel() {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        if (AdsManager.instance != null) { 
            AdsManager.instance.showInterstitialWithoutDelay();
        }
    }
}
