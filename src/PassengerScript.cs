using UnityEngine;

/// <summary>
/// Walks a passenger to the nearer bus door, parents it to the bus, then plays walk.
/// </summary>
public class PassengerScript : MonoBehaviour {
	public enum gender {	Male,	Female	};
	public GameObject bus;
	public Transform[] busDoor;
	public int moveToward;
	public float speedMoving ;
	public bool inBus;
	public bool destReached;
	public float disappearAfter ;
	public float stopDistance ;
	public gender Gender ;
	float time;
	// Use this for initialization
	void Start () {
		//set bus to bus gameobject
		if (bus == null) {
			bus = GameObject.FindGameObjectWithTag("Player");
		}
		//set 1st and 2nd busDoor
		if (busDoor [0] == null) {
			// busDoor needs at least two slots; empty slots are filled from scene objects named
			// "Door1" and "Door2".
			busDoor [0] = GameObject.Find("Door1").transform;
		}
		if (busDoor [1] == null) {
			busDoor [1] = GameObject.Find("Door2").transform;
		}
		//now set moveToward nearest
		if (Vector3.Distance (transform.position, busDoor [0].position) < Vector3.Distance (transform.position, busDoor [1].position)) {
			moveToward = 0;
		} else {
			moveToward = 1;
		}
	}
	
	// Update is called once per frame
	void Update () {
		//this happens before entering the bus
		if (Vector3.Distance (transform.position,busDoor [moveToward].position) > 2 && !inBus) {
			transform.position = Vector3.MoveTowards (transform.position, busDoor [moveToward].position, Time.deltaTime * speedMoving);
			if (Gender == gender.Female) {
				GetComponent<Animation> ().Play ("walk");
			} else {
				GetComponent<Animation> ().Play ("walk");
			}
			transform.LookAt (busDoor [moveToward]);

			//this keeps the bus from moving horizontally while the passenger walks to it
			Vector3 rigidbodyVelocity = bus.GetComponent<Rigidbody> ().velocity;
			rigidbodyVelocity.z = 0;
			rigidbodyVelocity.x = 0;
			bus.GetComponent<Rigidbody> ().velocity = rigidbodyVelocity;
			} 
			//entering the bus
		else if (Vector3.Distance (transform.position,busDoor [moveToward].position) <= 2 && !inBus) {
			inBus = true;
			//the passenger (me) becomes a child of the bus
			transform.parent = bus.transform;
			}
			//after entering the bus
		else if (inBus) {
			if (Gender == gender.Female) {
				GetComponent<Animation> ().Play ("walk");
			} else {
				GetComponent<Animation> ().Play ("walk");
			}
		}  else if (disappearAfter > time) {
			time += Time.deltaTime;
			if (Gender == gender.Female) {
				GetComponent<Animation> ().Play ("idle");
			} else {
				GetComponent<Animation> ().Play ("maleIdle");
			}
			destReached = true;
		} else {
			gameObject.SetActive (false);
			}
	}

}
