/*
 * Starts the level's sequence when the component is enabled. After TimeToGetBriefcase seconds it
 * moves the visible briefcase from James to Jennings and sends Jennings walking along his path.
 */
using UnityEngine;

public class Level6Work : MonoBehaviour {

	// Gameobjects
	public GameObject Jennings, JenningsBriefcase, PathForJennings, James, JamesBriefcase ;

	// Variable
	public float TimeToGetBriefcase;

	// Use this for initialization
	void Start () {
		Jennings.GetComponent<Animator> ().SetBool ("Idle", true);
		Jennings.GetComponent<Animator> ().SetBool ("Sit Idle", false);
		// Jennings is stood up from the sitting pose and his collider enabled as the sequence
		// begins.
		Jennings.GetComponent<CapsuleCollider> ().enabled = true;
		Invoke ("GetBriefcase", TimeToGetBriefcase);
		James.tag = "floor1";
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void GetBriefcase()
	{
		Jennings.GetComponent<Animator> ().SetBool ("Walk", true);
		JamesBriefcase.SetActive (false);
		JenningsBriefcase.SetActive (true);
		PathForJennings.SetActive (true);
	}
}
