/*
 * Pooled obstacle. When the pool hands it out, it reactivates itself and turns back on child 1,
 * the renderers of children 2 and 3, and its box collider; the prefab therefore needs at least
 * four children. Once either rotate method starts, it sways +60 then -60 degrees about local z, 2
 * s each way, forever.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour, IPooledObject
{
    public void OnObjectSpawnedUsingPool()
    {
        this.gameObject.SetActive(true);
        gameObject.transform.GetChild(2).transform.GetComponent<MeshRenderer>().enabled = true;
        gameObject.transform.GetChild(3).transform.GetComponent<MeshRenderer>().enabled = true;
        transform.GetComponent<BoxCollider>().enabled = true;
        transform.GetChild(1).gameObject.SetActive(true);
    }

    private float currentAngle;

    public void rotateRight() {
        // oncomplete names the opposite method, so each tween starts the next one.
        iTween.RotateAdd(this.gameObject, iTween.Hash("z", 60f, "time", 2f, "oncompletetarget", this.gameObject, "oncomplete", "rotateLeft", "easetype", iTween.EaseType.linear,"islocal",true));
    }

    public void rotateLeft()
    {
        iTween.RotateAdd(this.gameObject, iTween.Hash("z", -60f, "time", 2f, "oncompletetarget", this.gameObject, "oncomplete", "rotateRight", "easetype", iTween.EaseType.linear,"islocal",true));
    }
}
