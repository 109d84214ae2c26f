using UnityEngine;

public class Level3Work : MonoBehaviour {

	// Gameobjects
	public GameObject Stick, RealTarget, RealTargetPath;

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
		// The stick is hidden only when the walk actually starts; with Gun.KillShot at 1 it stays
		// visible.
		if (Gun.KillShot != 1) {
			RealTarget.GetComponent<Animator> ().SetBool ("Walk", true);
			RealTargetPath.SetActive (true);
			Stick.SetActive (false);
		}
	}
}
