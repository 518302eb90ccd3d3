/*
 * Awards a star when the player's body or head enters this trigger, passing numstar to
 * ToolsGame.addStar with 0 as the first argument. It has no lock, so each entry awards again.
 */
using UnityEngine;

public class StarTrigger : MonoBehaviour
{
    public int numstar;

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
            ToolsGame toolsObjs = GameObject.Find("ScriptsObject").GetComponent<ToolsGame>();
            if (toolsObjs != null)
            {
                toolsObjs.addStar(0, numstar);
            }
        }
    }

}
