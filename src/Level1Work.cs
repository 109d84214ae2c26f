/*
 * Runs the first level's scripted walk. After TimeToWalk seconds the target starts walking, the
 * second character follows 4 seconds later, and the target stops at TimeToWalk plus TimeToStop.
 * Each step is skipped once Gun.KillShot is nonzero.
 */
using UnityEngine;

public class Level1Work : MonoBehaviour {

	public float TimeToWalk;
	public float TimeToStop;
	public GameObject Target;
	public GameObject TargetPath;
	public GameObject ShorthairGirl;
	public GameObject PathForShorthairGirl;

	void Start () {
		Invoke ("StartWalking", TimeToWalk);
	}

	void Update () {
		
	}

	// Start Walking
	void StartWalking()
	{
		if (Gun.KillShot == 0) {
			Target.GetComponent<Animator> ().SetBool ("Walk", true);
			Target.GetComponent<Animator> ().SetBool ("Talking", false);
			TargetPath.SetActive (true);
		}
		Invoke ("StartWalking2", 4);
		// TimeToStop counts from this call, so TimeToWalk 2 and TimeToStop 10 stop the target 12
		// seconds in.
		Invoke ("StopWalking", TimeToStop);
	}

	void StartWalking2()
	{
		if (Gun.KillShot == 0) {
			ShorthairGirl.GetComponent<Animator> ().SetBool ("Walk", true);
			PathForShorthairGirl.SetActive (true);
		}
	}
	// Stop Walking
	public void StopWalking()
	{
		if (Gun.KillShot == 0) {
			Target.GetComponent<Animator> ().SetBool ("Talking", true);
			TargetPath.SetActive (false);
		}
	}
}
