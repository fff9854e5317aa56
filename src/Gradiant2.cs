/*
 * Paints a four-corner vertex gradient on its mesh from the colorsList entry chosen by
 * PlatformMaterialHolder's current level number. The first paint comes 0.2 s after start; when
 * changeItLive is set, the gradient is repainted every half second so level changes show up. setBG
 * and changeBackgroundColor do the same work.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class Gradiant2 : MonoBehaviour
{
    public bool changeItLive;

    Color startColor = Color.red , endColor = Color.blue;

    [System.Serializable]
    public class GradiantColors
    {
        public Color topColor;
        public Color bottomColor;
    }

    public List<GradiantColors> colorsList;


    void Start()
    {
        // Until this delayed call runs, the mesh keeps its own colors.
        Invoke("setBG", 0.2f);

        if (changeItLive)
        {
            StartCoroutine(updateLiveColors());
        }
    }

    void setBG() {
        // colorsList needs an entry for every level number returned, and the mesh needs at least
        // four vertices, or the indexing throws.
        GradiantColors gr = colorsList[PlatformMaterialHolder.instance.getLevelNumber()];

        startColor = gr.bottomColor;
        endColor = gr.topColor;

        Mesh mesh = transform.GetComponent<MeshFilter>().mesh;

        Color[] colors = new Color[mesh.vertices.Length];

        // Vertices 0 and 2 take the bottom color and 1 and 3 the top color; any further vertices
        // stay at the array default, transparent black.
        colors[0] = startColor; colors[1] = endColor; colors[2] = startColor; colors[3] = endColor;

        mesh.colors = colors;
    }

    IEnumerator updateLiveColors()
    {
        // The loop ends only when the coroutine stops, such as when the object is deactivated or
        // destroyed.
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            changeBackgroundColor();
        }
    }

    public void changeBackgroundColor() {
        GradiantColors gr = colorsList[PlatformMaterialHolder.instance.getLevelNumber()];
        startColor = gr.bottomColor;
        endColor = gr.topColor;

        Mesh mesh = transform.GetComponent<MeshFilter>().mesh;

        Color[] colors = new Color[mesh.vertices.Length];

        colors[0] = startColor; colors[1] = endColor; colors[2] = startColor; colors[3] = endColor;

        mesh.colors = colors;
    }
}
