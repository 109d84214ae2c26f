using UnityEngine;

public class Level4Work : MonoBehaviour {

	// Gameobjects
	public GameObject RealTarget, RealTargetPath, Alena;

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
		// Alena goes idle and stops talking at the same moment the target starts walking.
		if (Gun.KillShot != 1) {
			RealTarget.GetComponent<Animator> ().SetBool ("Walk", true);
			Alena.GetComponent<Animator> ().SetBool ("Idle", true);
			Alena.GetComponent<Animator> ().SetBool ("Talking", false);
			RealTargetPath.SetActive (true);
		}
	}
}
