public interface IPooledObject {
    /// <summary>
    /// Called on an object each time the pool hands it out again.
    /// </summary>
    void OnObjectSpawnedUsingPool();
}
