using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Only stores ReloadFlag; Start and Update are empty.
/// </summary>
public class level_loading : MonoBehaviour {
	/// <summary>
	/// Public, so set in the Inspector; defaults to false.
	/// </summary>
	public bool ReloadFlag = false;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
}
