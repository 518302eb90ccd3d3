/*
 * Passes a touch by the player's head or body on to the linked coin as impactPlayer with 0, which
 * starts its one-time payout.
 */
using UnityEngine;

public class CoinsTrigger : MonoBehaviour
{

    public GameObject coinobj;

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

        // Head and body contacts are handled the same way.
        if (otherobjs.gameObject.tag == "HeadPlayer")
        {
            if(coinobj!=null)
            {
                coinobj.SendMessage("impactPlayer",0f);
            }

           
        }
        else if (otherobjs.gameObject.tag == "Player")
        {
            if (coinobj != null)
            {
                coinobj.SendMessage("impactPlayer", 0f);
            }

        }
    }
}
