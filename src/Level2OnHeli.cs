/*
 * Reacts when this object's trigger touches a collider tagged floor. The walking target is swapped
 * for a seated copy, the girl and bodyguard go idle, and the helicopter path is enabled 3 seconds
 * later.
 */
using UnityEngine;

public class Level2OnHeli : MonoBehaviour {

	// Gameobjects
	public GameObject RealTarget, SittedTarget, HelicopterPath, Girl2, BodyGuard1, PathForBodyGuard1, Helicopter;

	void Start () {
		
	}

	void Update () {
		
	}

	void OnTriggerEnter(Collider obj)
	{
		
		if (obj.gameObject.tag == "floor") {
			RealTarget.SetActive (false);
			SittedTarget.SetActive (true);
			Girl2.GetComponent<Animator> ().SetBool ("Bye", false);
			Girl2.GetComponent<Animator> ().SetBool ("Idle", true);
			BodyGuard1.GetComponent<Animator> ().SetBool ("Walk", false);
			BodyGuard1.GetComponent<Animator> ().SetBool ("Idle", true);
			PathForBodyGuard1.SetActive (false);
			Invoke ("StartHelicopter", 3);
		}
	}
	void StartHelicopter()
	{
		HelicopterPath.SetActive (true);
	}
}
