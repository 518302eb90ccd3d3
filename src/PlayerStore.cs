/*
 * Shows a spinning preview model. Start hides every renderer under it, and Update counts
 * timeplayerrend down by one per frame rather than per second, so the renderers come back on from
 * the eleventh frame. The object turns 2 degrees about y every frame, regardless of frame rate.
 */
using UnityEngine;

public class PlayerStore : MonoBehaviour
{

    private Animator anim;
    private Renderer[] rendrobjs;
    private bool enablerenderobj = false;
    private float timeplayerrend = 10.0f;

    // Use this for initialization
    void Start()
    {
        rendrobjs = gameObject.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < rendrobjs.Length; i++)
        {
            rendrobjs[i].enabled = false;
        }
        enablerenderobj = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (enablerenderobj)
        {
            timeplayerrend--;
            if (timeplayerrend < 0)
            {
                for (int i = 0; i < rendrobjs.Length; i++)
                {
                    rendrobjs[i].enabled = true;
                }
                enablerenderobj = true;
            }
        }
        transform.Rotate(0, 2, 0);
    }

}
