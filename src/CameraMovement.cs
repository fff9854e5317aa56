/*
 * Lets the camera follow its target downward only. currentY keeps the lowest target height seen so
 * far, and on frames where the target drops below it, the camera slerps toward the target's y plus
 * the camera's own starting height, at x 0.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
	[Header("Target to follow")]
	public Transform target;

    float currentY;
    Vector3 initialCameraPos;
    void Start () {
        currentY = target.position.y;
        initialCameraPos = new Vector3(0, transform.position.y, transform.position.z);
    }

    void Update() {
        if (currentY > target.position.y)
        {
            transform.position = Vector3.Slerp(transform.position,initialCameraPos + new Vector3(0, target.position.y, 0), Time.deltaTime);
        }
        if (currentY >= target.position.y)
        {
            currentY = target.position.y;
        }
    }
}
