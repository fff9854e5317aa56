/*
 * Eases the camera toward the highest y the player has reached plus the starting vertical offset,
 * so it never moves back down.
 */
using UnityEngine;

public class CompleteCameraController : MonoBehaviour {

    public GameObject player;

    public float smoothSpeed = 0.125f;

    private float playersLowestY;

    private Vector3 offset;

    void Start () {
        offset = transform.position - player.transform.position;
        offset.z = 0;
        playersLowestY = player.transform.position.y;
	}
	void FixedUpdate () {

        // Despite its name, playersLowestY keeps the maximum height reached.
        if (playersLowestY <= player.transform.position.y)
        {
            playersLowestY = player.transform.position.y;
        }

        Vector3 desiredPosition = new Vector3(transform.position.x, playersLowestY + offset.y, transform.position.z);
        // In FixedUpdate, Time.deltaTime is the fixed step, so at 0.02 s the camera closes 0.02 ×
        // 0.125 = 0.25% of the gap each step.
        transform.position = Vector3.Lerp(transform.position, desiredPosition, Time.deltaTime * smoothSpeed);
    }
}
