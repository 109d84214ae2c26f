/*
 * Stops this character's walk when it reaches the StopCube. On level_num 5 it enables Level6Work,
 * whose Start then runs and begins that level's sequence.
 */
using UnityEngine;

public class StopCharacter : MonoBehaviour {

	public GameObject Levels;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.name == "StopCube") {
			gameObject.GetComponent<Animator> ().SetBool ("Walk", false);
			gameObject.GetComponent<Animator> ().SetBool ("Idle", true);
			if (PlayerPrefs.GetInt ("level_num") == 5) {
				Levels.GetComponent<Level6Work> ().enabled = true; 
			}
		}
	}
}
