using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the current level and a material for each level.
/// </summary>
public class PlatformMaterialHolder : MonoBehaviour {

    public static PlatformMaterialHolder instance = null;

    // Index into Gradiant2.colorsList and levelMaterials.
    public int levelNumber = 0;

    public List<Material> levelMaterials;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    public int getLevelNumber() {
        return levelNumber;
    }
}
