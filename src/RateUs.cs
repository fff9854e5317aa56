/*
 * Opens Play Store pages through Application.OpenURL: the developer's app list for MoreClick and
 * this game's page for RateClick.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RateUs : MonoBehaviour {

    public static void MoreClick() {
        string link = "https://play.google.com/store/apps/developer?id=Example+Studio";
        Application.OpenURL(link);
    }

    public static void RateClick() {
        string link = "https://play.google.com/store/apps/details?id=com.examplestudio.connectPuzzle";
        Application.OpenURL(link);
    }
}
