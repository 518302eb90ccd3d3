/*
 * Forwards a touch by the player's head or body to the linked box-spikes object as an impactPlayer
 * message carrying the touching collider's position.
 */
using UnityEngine;

public class BoxspikesTrigger : MonoBehaviour
{
    public GameObject boxspikesobj;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    
    }
    void OnTriggerEnter(Collider otherobjs)
    {

        if (otherobjs.gameObject.tag == "HeadPlayer")
        {
            if (boxspikesobj != null)
            {
                // SendMessage calls impactPlayer on every script of the target that has one; with
                // the default options Unity logs an error if none does.
                boxspikesobj.SendMessage("impactPlayer", otherobjs.transform.position);
            }

           
        }
        else if (otherobjs.gameObject.tag == "Player")
        {
            if (boxspikesobj != null)
            {
                boxspikesobj.SendMessage("impactPlayer", otherobjs.transform.position);
            }

        }
    }
}
