using UnityEngine;

/// <summary>
/// Holds a fail panel reference and does nothing else.
/// </summary>
public class LevelFailingScript2 : MonoBehaviour {
	public GameObject levelFailPanel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
