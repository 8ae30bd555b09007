using UnityEngine;
using UnityEngine.SceneManagement;

// Attach the script to your scene to reset scene e.g by pressing "R" Key.
public class RCC_ResetScene : MonoBehaviour {
	
	// Resetting scene.
	void Update(){

		// If pressing "R" key.
		if(Input.GetKeyUp(KeyCode.R))
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

	}

}
