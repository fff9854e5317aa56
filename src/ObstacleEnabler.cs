/*
 * On enable, activates the first child of this object's parent, which may be a sibling or this
 * object itself.
 */
using UnityEngine;

public class ObstacleEnabler : MonoBehaviour {
    private void OnEnable()
    {
        transform.parent.transform.GetChild(0).gameObject.SetActive(true);
    }
}
