/*
 * Passes a touch by the player's head or body on to the linked life pickup as impactPlayer with 0,
 * which starts its one-time payout. Nothing happens when no pickup is linked.
 */
using UnityEngine;

public class LifesTrigger : MonoBehaviour
{
    public GameObject lifeobj;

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
            if(lifeobj!=null)
            {
                lifeobj.SendMessage("impactPlayer",0f);
            }

            
        }
        else if (otherobjs.gameObject.tag == "Player")
        {
            if (lifeobj != null)
            {
                lifeobj.SendMessage("impactPlayer", 0f);
            }

        }
    }
}
