/*
 * Hides its game object destroyAfterTime seconds (default 2) after each enable, without destroying
 * it.
 */
using UnityEngine;

public class DeactivateAfter : MonoBehaviour
{

    public float destroyAfterTime = 2f;
    private void OnEnable()
    {
        Invoke("deactivateMe", destroyAfterTime);
    }

    void deactivateMe() {
        this.gameObject.SetActive(false);
    }
}
