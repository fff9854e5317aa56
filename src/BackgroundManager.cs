/*
 * Lays out numberOfBGsAtStart copies of the background prefab at start: the first at y 5, and each
 * next one 3.57 below the one before it, so the default 5 land at y 5, 1.43, -2.14, -5.71 and
 * -9.28.
 */
using UnityEngine;

public class BackgroundManager : MonoBehaviour {

    public GameObject bgPrefab;
    GameObject currentBGObject=null;
    public int numberOfBGsAtStart = 5;
    void Start () {
        for(int i=0;i<numberOfBGsAtStart;i++) {
            if (i == 0)
            {
                currentBGObject = Instantiate(bgPrefab, new Vector3(0, 5f, 0), Quaternion.identity);
            }
            else
            {
                currentBGObject = Instantiate(bgPrefab, new Vector3(currentBGObject.transform.position.x, currentBGObject.transform.position.y - 3.57f, 0), Quaternion.identity);
            }
        }
	}
}
