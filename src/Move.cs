using UnityEngine;

public class Move : MonoBehaviour {
	public GameObject[] waypoints;
	int length;
	int current;
	bool isChange;
	bool isStop;
	int offset =1;
	public float speedMoving = 1.2f;

	void Start () {
		isStop = false;
		isChange = false;
		length =waypoints.Length;
	}

	/// <summary>
	/// current is reset to 0 every frame; the path advances by overwriting waypoints[0] with the next
	/// entry instead of moving an index.
	/// </summary>
	void Update () {
		current = 0;
		print("Temp:\t" + current+":"+isChange+":"+offset);
		//mesafeyi ayarla
		if(Vector3.Distance(transform.position, waypoints[current].transform.position) > 0.1 && !isStop)
		{
			// Step is scaled by deltaTime, so speedMoving is units a second and the walk stops while
			// paused.
			transform.position = Vector3.MoveTowards(transform.position, waypoints[current].transform.position, Time.deltaTime * speedMoving);
			transform.LookAt(waypoints[current].transform);
		}

		if (Vector3.Distance(transform.position, waypoints[current].transform.position) <= 0.1 && !isStop) {
			isChange = true;
		}


		if (isChange && !isStop) {
			isChange = false;
			waypoints [current] = waypoints [current + offset];
			offset++;	
		}

		// With length n, stops once offset reaches n, after n-1 waypoint swaps; fewer than two
		// waypoints stops at once.
		if ((offset+1 > length)) {
			isStop = true;
			print ("Stop!!!!!!!!!");
		}

	}
}
