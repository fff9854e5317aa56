/*
 * Colors each mesh vertex once at start by blending topColor into bottomColor by its UV x value,
 * so u 0 gives topColor, 1 gives bottomColor, and 0.5 an even mix.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]

public class Gradiant : MonoBehaviour
{
    public Color topColor;
    public Color bottomColor;

    void Start()
    {
        Mesh mesh = GetComponent<MeshFilter>().mesh;

        Vector2[] uvs = mesh.uv;


        Color[] colors = new Color[uvs.Length];
        for (int i = 0; i < uvs.Length; i++)
            colors[i] = Color.Lerp(topColor, bottomColor, uvs[i].x);
        mesh.colors = colors;
    }
}
