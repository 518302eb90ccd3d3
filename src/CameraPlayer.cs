using UnityEngine;

public class CameraPlayer : MonoBehaviour
{
    private Vector3 offset;
    public Transform player;

    // Use this for initialization
    void Start()
    {

        // This offset is rotated by 0 degrees and never used; the position below uses its own
        // fixed offset.
        offset = new Vector3(5, 2, 0);
        transform.Rotate(new Vector3(0, -124, 0));

    }

    // Update is called once per frame
    void LateUpdate()
    {
        float desiredAngle = 0;


        offset = Quaternion.AngleAxis(desiredAngle, Vector3.up) * offset;
        // Set in LateUpdate, so the camera follows the player after the player has moved this
        // frame.
        transform.position = player.position + new Vector3(5.5f, 1.5f, 5);

    }
}
