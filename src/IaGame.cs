/*
 * Supplies runner tuning values and a random coin decision; several query methods return fixed
 * defaults. getglobalPlayer copies the inspector values and the forward marker's pose into one
 * Global.stglobalplayer.
 */
using UnityEngine;

public class IaGame : MonoBehaviour
{
    public GameObject forwardcube;
	public float speedrunner=3.0f;
	public float speedmultiplyrunner=2.0f;
	public float timesrunner=4.0f;
    public float speedjump=7.0f;
    
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

    public bool enableCoinbuilding()
    {
       float  prob = Random.Range(0.0f, 1.0f);
        
        // True only when the draw lands between 0.5 and 0.7, about one call in five.
        if (prob >= 0.5f && prob <= 0.7f)
        {
            return true;
        }
        return false;
    }

    public GameObject[] getCheckpointplayer()
    {
        // Callers get null here and must check before use.
        return null;

    }

    public void enableallAgents(bool bagent)
	{

	}
    public void updatePlayeragents()
    {
        
       
    }

    public float getSphereprotection()
    {
        return 0;
    }

    public float getSpeedrunner()
    {
        return speedrunner;
    }
    public float getTimerrunner()
    {
        return timesrunner;
    }

    public Global.stglobalplayer getglobalPlayer()
    {
        Global.stglobalplayer m_stglobalplayer;

        m_stglobalplayer = new Global.stglobalplayer();
        m_stglobalplayer.speedrunner = speedrunner;
        m_stglobalplayer.speedmultiplyrunner = speedmultiplyrunner;
        m_stglobalplayer.timesrunner = timesrunner;
        m_stglobalplayer.speedjump = speedjump;

		// Without a marker, position and rotation keep the struct defaults: a zero vector and an
		// all-zero quaternion.
		if (forwardcube != null)
		{
			m_stglobalplayer.positionply = forwardcube.transform.position;
			m_stglobalplayer.rotationply = forwardcube.transform.rotation;
		}
        return m_stglobalplayer;
    }
}
