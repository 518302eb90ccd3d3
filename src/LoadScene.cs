using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene :  MonoBehaviour
{
    float t = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Accumulates real frame time, so the load fires on the first frame after more than one
        // second has passed.
        t += Time.deltaTime;
        if (t>1)
        {
            // Resetting t avoids reloading every frame if this object survives the scene change.
            t = 0;
            SceneManager.LoadScene("Super3dworldAdventure");
        }
    }
}
