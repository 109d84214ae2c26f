using UnityEngine;

public class Level5Work : MonoBehaviour {

	// Gameobjects
	public GameObject RealTargetPath;

	// Variable
	public float TimeToWalk;

	// Use this for initialization
	void Start () {
		Invoke ("StartWalking", TimeToWalk);
	}

	// Update is called once per frame
	void Update () {

	}
	void StartWalking()
	{
		// Only the path is activated here; no animator flag changes in this level.
		if (Gun.KillShot != 1) {			
			RealTargetPath.SetActive (true);
		}
	}

}
