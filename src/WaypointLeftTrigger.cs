using UnityEngine;

public class WaypointLeftTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Fires for any collider tagged Player, then looks up the first Player-tagged object, which
	/// may not be the collider that entered.
	/// </summary>
	void OnTriggerEnter(Collider otherobjs){
		if (otherobjs.gameObject.tag == "Player") {
			Player player =GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
			if(player != null){
				// Hands this waypoint's rotation and position to the player with turn code 1.
				player.setrotationposPlayer(transform.rotation,transform.position,1);
			}
		}

	}
}
