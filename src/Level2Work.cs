/*
 * After TimeToWalk seconds, unless Gun.KillShot is 1, starts the target, the girl and the
 * bodyguard animating and enables their path objects so they move off together.
 */
using UnityEngine;

public class Level2Work : MonoBehaviour {

	// Gameobjects
	public GameObject RealTarget, TargetPath, BodyGuard1, PathForBodyGuard1, Girl2;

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
		if (Gun.KillShot != 1) {
			RealTarget.GetComponent<Animator> ().SetBool ("Walk", true);
			Girl2.GetComponent<Animator> ().SetBool ("Bye", true);
			BodyGuard1.GetComponent<Animator> ().SetBool ("Walk", true);
			TargetPath.SetActive (true);
			PathForBodyGuard1.SetActive (true);
		}
	}
}
