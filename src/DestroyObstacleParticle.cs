/*
 * Exposes an empty OnObjectSpawnedUsingPool method, so calling it has no effect.
 */
using UnityEngine;

public class DestroyObstacleParticle : MonoBehaviour {
    public void OnObjectSpawnedUsingPool()
    {
    }
}
