using UnityEngine;

public class DeactivateAfter : MonoBehaviour
{

    public float destroyAfterTime = 2f;
    private void OnEnable()
    {
        // Re-armed on every enable so pooled objects hide again each reuse.
        Invoke("destroyMe", destroyAfterTime);
    }

    void destroyMe() {
        this.gameObject.SetActive(false);
    }
}
