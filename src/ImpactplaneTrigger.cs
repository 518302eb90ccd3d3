using UnityEngine;

public class ImpactplaneTrigger : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
	void OnTriggerEnter(Collider otherobjs)
	{
		
		// Looks the player up by tag rather than using otherobjs, so with several "Player" objects
		// it may pick a different one.
		if (otherobjs.gameObject.tag == "Player")
		{
			Player Playersv= GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
			if(Playersv!=null)
			{
                Playersv.impactPlane();
			}
		}
	}
}
