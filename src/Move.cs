using UnityEngine;

public class Move : MonoBehaviour {
	public GameObject[] waypoints;
	int length;
	int temp;
	bool isChange;
	bool isStop;
	int a =1;
	public float speedMoving = 1.2f;

	void Start () {
		isStop = false;
		isChange = false;
		length =waypoints.Length;
	}

	/// <summary>
	/// temp is reset to 0 every frame; the path advances by overwriting waypoints[0] with the next
	/// entry instead of moving an index.
	/// </summary>
	void Update () {
		temp = 0;
		print("Temp:\t" + temp+":"+isChange+":"+a);
		//mesafeyi ayarla
		if(Vector3.Distance(transform.position, waypoints[temp].transform.position) > 0.1 && !isStop)
		{
			// Step is scaled by deltaTime, so speedMoving is units a second and the walk stops while
			// paused.
			transform.position = Vector3.MoveTowards(transform.position, waypoints[temp].transform.position, Time.deltaTime * speedMoving);
			transform.LookAt(waypoints[temp].transform);
		}

		if (Vector3.Distance(transform.position, waypoints[temp].transform.position) <= 0.1 && !isStop) {
			isChange = true;
		}


		if (isChange && !isStop) {
			isChange = false;
			waypoints [temp] = waypoints [temp + a];
			a++;	
		}

		// With length n, stops once a reaches n, after n-1 waypoint swaps; fewer than two
		// waypoints stops at once.
		if ((a+1 > length)) {
			isStop = true;
			print ("Stop!!!!!!!!!");
		}

	}
}
