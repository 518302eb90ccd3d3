using UnityEngine;

public class WaypointTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider otherobjs){
		if (otherobjs.gameObject.tag == "Player") {
			Player player =GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
			if(player != null){
				// Same as the left trigger, but passes turn code 0.
				player.setrotationposPlayer(transform.rotation,transform.position,0);

			}
		}
	}
}
