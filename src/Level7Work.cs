/*
 * Sends the biker along his path after TimeToWalk unless his Die flag is already set. Once the
 * explosion object is active, it hands control to LevelAIScript, disables the fire, stealth and
 * slider controls, and turns off the explosion collider two seconds later.
 */
using UnityEngine;
using ControlFreak2;

public class Level7Work : MonoBehaviour {

	// Gameobject
	public GameObject Biker, BikerPath;
	public float TimeToWalk;
	public GameObject Explosion, FireButton, StealthButton, Slider;


	// Use this for initialization
	void Start () {
		Invoke ("StartWalking", TimeToWalk);
	}
	
	// Update is called once per frame
	void Update () {
		if (Explosion && Explosion.activeInHierarchy == true) {
			// This branch runs on every frame the explosion is active, so a new delayed call is
			// queued each frame; the null checks cover a destroyed explosion.
			Invoke ("ExplosionColliderOff", 2);
			GameObject.Find ("Levels").GetComponent<LevelAIScript> ().enabled = true;
			FireButton.GetComponent<TouchButton> ().enabled = false;
			FireButton.transform.GetChild (0).gameObject.SetActive (false);
			StealthButton.SetActive (false);
			Slider.SetActive (false);
		}

	}
	void StartWalking()
	{
		if (Biker.GetComponent<Animator> ().GetBool ("Die") == false) {
			Biker.GetComponent<Animator> ().SetBool ("Walk", true);
			BikerPath.SetActive (true);
		}
	}
	void ExplosionColliderOff()
	{
		if (Explosion) {
			Explosion.GetComponent<CapsuleCollider> ().enabled = false;
		}
	}
}
