/*
 * Deactivates its game object timeBeforeDeactivate seconds (default 1) after each time it is
 * enabled.
 */
using UnityEngine;

public class DisableObject : MonoBehaviour
{
    public float timeBeforeDeactivate = 1f;
    void OnEnable()
    {
        Invoke("deactivateMe", timeBeforeDeactivate);
    }

    void deactivateMe() {
        gameObject.SetActive(false);
    }
}
