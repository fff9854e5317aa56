using UnityEngine;

/// <summary>
/// Tints the mesh horizontally, using each vertex's u coordinate to blend the two colours.
/// </summary>
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]

public class Gradiant : MonoBehaviour
{
    public Color topColor;
    public Color bottomColor;

    void Start()
    {
        Mesh mesh = GetComponent<MeshFilter>().mesh;

        Vector2[] verticesPos = mesh.uv;


        Color[] colors = new Color[verticesPos.Length];
        for (int i = 0; i < verticesPos.Length; i++)
            colors[i] = Color.Lerp(topColor, bottomColor, verticesPos[i].x);
        mesh.colors = colors;
    }
}
