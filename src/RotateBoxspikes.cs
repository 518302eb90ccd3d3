/*
 * Spins a spiked box about its z axis at rotationcb degrees per second and takes a life on
 * contact. impactPlayer plays the particle effect at the hit point and calls Player.impactPlane,
 * then disarms the box. Later contacts do nothing until PlatformsObj.resetObjs calls resetBlocking
 * after the respawn.
 */
using UnityEngine;

public class RotateBoxspikes : MonoBehaviour
{
    public float rotationcb = 100.0f;
    public ParticleSystem partysistem;
    private bool lockimpct = true;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, 0, rotationcb * Time.deltaTime);
    }

    public void impactPlayer(Vector3 impctplayer)
    {
        if (lockimpct)
        {
            if (partysistem != null)
            {
                partysistem.gameObject.SetActive(true);
                partysistem.gameObject.transform.position = impctplayer;
                partysistem.Play();
            }
            Player objply = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
            if (objply != null)
                objply.impactPlane();
            lockimpct = false;
        }
    }

    public void resetBlocking()
    {
        lockimpct = true;
    }
}
