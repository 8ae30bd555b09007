using UnityEngine;

/// <summary>
/// Shows only the level object for the current levelNo.
/// </summary>
public class LevelSeletion : MonoBehaviour {

	public GameObject[] levels;
	public GameObject environ;
	public static LevelSeletion Instance;
	// Use this for initialization
	void Start () {
		Instance = this;
		environ.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void selectLevel(){
		for (int i = 0; i < levels.Length; i++) {
			levels[i].SetActive(false);
		}
		// levelNo is 1-based; 0 or a value above levels.Length throws.
		levels [MainMenu.levelNo - 1].SetActive (true);
	}
}
