/*
 * Forwards a touch by the player's head or body to the linked gear object as an impactPlayer
 * message carrying the touching collider's position. It does nothing when no gear is linked.
 */
using UnityEngine;

public class GearTrigger : MonoBehaviour
{
    public GameObject gearobj;
                                  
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
            if(gearobj!=null)
            {
                gearobj.SendMessage("impactPlayer",otherobjs.transform.position);
            }

            
        }
        else if (otherobjs.gameObject.tag == "Player")
        {
            if (gearobj != null)
            {
                gearobj.SendMessage("impactPlayer", otherobjs.transform.position);
            }
        }
    }
}
