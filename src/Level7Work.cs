using UnityEngine;
using ControlFreak2;

public class Level7Work : MonoBehaviour {

	// Gameobject
	public GameObject Biker, BikerPath;
	public float TimeToWalk;
	public GameObject Explosion, FireButton, StealthButton, Slider;


	// Use this for initialization
	void Start () {
		Invoke ("MyFun", TimeToWalk);
	}
	
	// Update is called once per frame
	void Update () {
		if (Explosion && Explosion.activeInHierarchy == true) {
			Invoke ("MyFun2", 2);
			GameObject.Find ("Levels").GetComponent<LevelAIScript> ().enabled = true;
			FireButton.GetComponent<TouchButton> ().enabled = false;
			FireButton.transform.GetChild (0).gameObject.SetActive (false);
			StealthButton.SetActive (false);
			Slider.SetActive (false);
		}

	}
	void MyFun()
	{
		if (Biker.GetComponent<Animator> ().GetBool ("Die") == false) {
			Biker.GetComponent<Animator> ().SetBool ("Walk", true);
			BikerPath.SetActive (true);
		}
	}
	void MyFun2()
	{
		if (Explosion) {
			Explosion.GetComponent<CapsuleCollider> ().enabled = false;
		}
	}
}
