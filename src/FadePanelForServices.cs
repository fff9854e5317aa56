/*
 * Loads the scene whose name is set in nextLeveToLoad whenever loadNextScene is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FadePanelForServices : MonoBehaviour {

    public string nextLeveToLoad = "scene to load";

    public void loadNextScene() {
        SceneManager.LoadScene(nextLeveToLoad);
    }
}
