/*
 * Runs the gameplay scene's flow around the level itself. It freezes time behind a start panel,
 * resumes on tap, and shows the pause, fail and complete panels while swapping gameplay audio for
 * UI audio. Every ads call runs only when the Remove_Ads preference is 0. Several steps are
 * delayed with Invoke, which counts scaled time, so a pending call waits while timeScale is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStat : MonoBehaviour {

	// Panels
	public GameObject PausePanel, FailPanel, CompletePanel, StartingPanel, BlackScreen;

	// Buttons
	public Button TapButton;

	// Audio Sources
	public AudioSource GamePlaySound, UISound;

	// Variable
	public static string CheckString = string.Empty;
	public GameObject LungsButton, FireButton, ZoomSlider, ZoomOnButton;

	void Start () {
		// With ads enabled, any banner is hidden as play starts.
		if (PlayerPrefs.GetInt ("Remove_Ads") == 0) {
			AdsScript.Instance.HideBanner ();
		}
		if (MainMenu.MusicFX == false) {
			UISound.volume = 0;
		}
		if (MainMenu.QualitySet == false) {
			QualitySettings.SetQualityLevel (2);
		}
		Time.timeScale = 1;
		// Time runs for one second so the scene can settle; then SetTimeScaleToZero freezes it and
		// makes TapButton usable.
		Invoke ("SetTimeScaleToZero", 1);
		// CheckString is static, so it outlives scene loads; clearing it here stops a marker set
		// by HomeFun or NextFun from carrying into a new round.
		CheckString = string.Empty;
	}
	void SetTimeScaleToZero()
	{
		Time.timeScale = 0;
		TapButton.interactable = true;
	}
	void Update () {
		// Checked every frame while either end panel is showing, keeping the controls hidden and
		// the zoom slider held at 0.
		if (FailPanel.activeInHierarchy == true || CompletePanel.activeInHierarchy == true) {
			LungsButton.SetActive (false);
			FireButton.SetActive (false);
			ZoomSlider.GetComponent<Slider> ().value = 0;
		}
	}
	// Tap to Continue
	public void TapToContinue()
	{
		Time.timeScale = 1f;
		StartingPanel.SetActive (false);
		BlackScreen.SetActive (true);
		// The zoom button appears two seconds of game time after the tap.
		Invoke ("OnZoomButton", 2);
	}
	// Fail Function
	public void FailFun()
	{
		FailPanel.SetActive (true);
		GamePlaySound.enabled = false;
		UISound.enabled = true;
		if (PlayerPrefs.GetInt ("Remove_Ads") == 0) {
			AdsScript.Instance.FailedAds ();
			AdsScript.Instance.ShowMediumBannerAtMiddleRight ();
		}
	}
	// Innocent Fail
	public void InnocentFail1()
	{
		// The fail panel appears after 3 seconds of game time, not at once.
		Invoke ("InnocentFail2", 3);
	}
	void InnocentFail2()
	{
		FailPanel.SetActive (true);
		GamePlaySound.enabled = false;
		UISound.enabled = true;
		if (PlayerPrefs.GetInt ("Remove_Ads") == 0) {
			AdsScript.Instance.FailedAds ();
			AdsScript.Instance.ShowMediumBannerAtMiddleRight ();
		}
	}
	// Complete Function
	public void CompleteFun()
	{		
		Invoke ("Complete1", 3);
	}
	void Complete1()
	{
		CompletePanel.SetActive (true);
		GamePlaySound.enabled = false;
		UISound.enabled = true;
		// Progress advances only when the player is on the highest unlocked level. With level_num
		// 2 and Level_Complete 2 it becomes 3, while replaying level 1 leaves it at 2.
		if (PlayerPrefs.GetInt ("level_num") == PlayerPrefs.GetInt ("Level_Complete")) {
			PlayerPrefs.SetInt ("Level_Complete", PlayerPrefs.GetInt ("Level_Complete") + 1);
		}
		if (PlayerPrefs.GetInt ("Remove_Ads") == 0) {
			AdsScript.Instance.CompletedAds ();
			AdsScript.Instance.ShowMediumBannerAtMiddleRight ();
		} 
	}
	// Pause Function
	public void PauseFun()
	{
		// The freeze waits one second, and ResumeFun cancels it, so resuming within that second
		// does not freeze the game afterwards.
		Invoke ("SetTimeScaleToZero", 1);
		PausePanel.SetActive (true);
		GamePlaySound.enabled = false;
		UISound.enabled = true;
		if (PlayerPrefs.GetInt ("Remove_Ads") == 0) {
			AdsScript.Instance.ShowMediumBannerAtMiddleRight ();
		}
	}
	// Resume Function
	public void ResumeFun()
	{
		CancelInvoke ("SetTimeScaleToZero");
		Time.timeScale = 1;
		PausePanel.SetActive (false);
		GamePlaySound.enabled = true;
		UISound.enabled = false;
		if (PlayerPrefs.GetInt ("Remove_Ads") == 0) {
			AdsScript.Instance.HideBanner ();
		}
	}
	// Restart Function
	public void RestartFun()
	{
		Application.LoadLevel (Application.loadedLevel);
	}
	// Home Function
	public void HomeFun()
	{
		// The marker is set before Menu loads and survives the scene change because it is static.
		CheckString = "Home";
		if (PlayerPrefs.GetInt ("Remove_Ads") == 0) {
			AdsScript.Instance.admobInterstitial ();
		}
		Application.LoadLevel ("Menu");
	}
	// Next Fun
	public void NextFun()
	{
		CheckString = "Next";
		if (PlayerPrefs.GetInt ("Remove_Ads") == 0) {
			AdsScript.Instance.admobInterstitial ();
		}
		Application.LoadLevel ("Menu");
	}
	void OnZoomButton()
	{
		ZoomOnButton.SetActive (true);
	}
}
