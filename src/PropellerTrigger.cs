/*
 * Relays a trigger hit by the player's body or head to the linked propeller object. It sends
 * impactPlayer with the touching collider's position, and the hazard then decides whether a life
 * is lost.
 */
using UnityEngine;

public class PropellerTrigger : MonoBehaviour
{
    public GameObject propellerobj;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter(Collider otherobjs)
    {
        if (otherobjs.gameObject.tag == "HeadPlayer" || otherobjs.gameObject.tag == "Player")
        {
            if (propellerobj != null)
            {
                propellerobj.SendMessage("impactPlayer", otherobjs.transform.position);
            }
        }
    }

}
