using UnityEngine;

public class RotateGift : MonoBehaviour
{
    public float rotationcb = 30.0f;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Not scaled by deltaTime: 30 degrees per frame, so the spin speed follows the frame rate.
        transform.Rotate(0, rotationcb, 0);
    }
}
