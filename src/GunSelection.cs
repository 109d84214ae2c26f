/*
 * Lets the player step through gun models one at a time. It then moves through the environment and
 * level panels and saves the chosen level and gun index before loading the gameplay scene.
 */
using UnityEngine;

public class GunSelection : MonoBehaviour {

	// Panels
	public GameObject GunSelectionPanel, LevelSelectionPanel;

	// Guns
	public GameObject[] Guns;
	public GameObject GunsObject;
	public GameObject EnvironmentPanel;
	public GameObject Loading;
	// Variables
	public int i;
		
	void Start () {
		Guns [i].SetActive (true);
	}

	void Update () {
		
	}
	// Left
	public void Left()
	{
		if (i > 0) {
			Guns [i].SetActive (false);
			i--;
			Guns [i].SetActive (true);
		}
	}
	// Right
	public void Right()
	{
		// Together with the check in Left, this keeps the index between 0 and 3, with only one gun
		// active.
		if (i < 3) {
			Guns [i].SetActive (false);
			i++;
			Guns [i].SetActive (true);
		}
	}
	// Environment
	public void OpenEnvironment()
	{
		GunsObject.SetActive (false);
		GunSelectionPanel.SetActive (false);
		EnvironmentPanel.SetActive (true);
	}
	// Level Selection
	public void OpenLevelSelection()
	{
		EnvironmentPanel.SetActive (false);
		LevelSelectionPanel.SetActive (true);
	}
	// Goto Game Play
	public void GoToGamePlay1(int num)
	{
		// GameStat reads level_num back when a level completes to decide whether to unlock the
		// next one.
		PlayerPrefs.SetInt ("level_num", num);
		PlayerPrefs.SetInt ("gun", i);
		Application.LoadLevel ("GamePlay");
		Loading.SetActive (true);
	}
}
