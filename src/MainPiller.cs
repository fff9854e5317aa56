/*
 * Applies the current level's material from PlatformMaterialHolder 0.1 s after start. Every 0.1 s
 * it moves the object so its y sits one unit above the main camera's, keeping x and z.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainPiller : MonoBehaviour {

    Camera mainCam;
    void Start () {
        mainCam = Camera.main;
        Invoke("setMaterial",0.1f);
        StartCoroutine(startFollowing());
	}

    public void setMaterial() {
        GetComponent<MeshRenderer>().material = PlatformMaterialHolder.instance.levelMaterials[PlatformMaterialHolder.instance.getLevelNumber()];
    }

    IEnumerator startFollowing() {
        while (true)
        {
            Vector3 pos = this.gameObject.transform.position;
            // Updating every 0.1 s rather than every frame lets it lag briefly behind a moving
            // camera.
            pos.y =  mainCam.transform.position.y+1;
            this.gameObject.transform.position = pos;
            yield return new WaitForSeconds(0.1f);
        }
    }
}
