/*
 * Deletes every saved PlayerPrefs key each time this component is enabled, then logs it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ClearPlayerPrefs : MonoBehaviour {

    private void OnEnable()
    {
        PlayerPrefs.DeleteAll();
        Debug.Log("PLAYER PREFS CLEARED");
    }
}
