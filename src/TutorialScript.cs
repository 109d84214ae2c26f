/*
 * Runs a first-launch tutorial as a timed chain of Invoke calls that shows panels First through
 * Fifth in turn. Start begins the chain only when "Install" is 0 and sets it to 1 at once. The
 * chain pauses after the second panel until Fun3rd is called, and Fun3rd acts only once, guarded
 * by "Install1".
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour
{
    public GameObject First;
    public GameObject Second;
    public GameObject Third;
    public GameObject Fourth;
    public GameObject Fifth;

    public GameObject ScopeOnButton, ScopeOffButton, Scope;
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("Install") == 0)
        {
            ScopeOnButton.SetActive(false);
            ScopeOffButton.SetActive(false);
            // Both scope buttons stay hidden until ScopeOnButton reappears with the second panel,
            // 6 s later (2 s plus 4 s).
            Invoke("Fun1st", 2f);
            PlayerPrefs.SetInt("Install", 1);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }


    void Fun1st()
    {
        First.SetActive(true);
        Invoke("Fun2nd", 4f);

    }

    void Fun2nd()
    {
        First.SetActive(false);

        Second.SetActive(true);

        ScopeOnButton.SetActive(true);
    }

    public void Fun3rd()
    {
        // Returns immediately on every call after the first, so the remaining panels are never
        // re-run.
        if (PlayerPrefs.GetInt("Install1") == 0)
        {
            Second.SetActive(false);
            Invoke("Fun3rd1", 1f);
            PlayerPrefs.SetInt("Install1", 1);
        }
    }


    void Fun3rd1()
    {
        // The third panel appears only when the scope is visible, but the chain moves on to Fun4th
        // after 5 s either way.
        if (Scope.activeInHierarchy)
        {
            Third.SetActive(true);
        }
        Invoke("Fun4th", 5);
    }

    public void Fun4th()
    {
        Third.SetActive(false);

        Fourth.SetActive(true);
        Invoke("Fun5th", 4f);
    }


    void Fun5th()
    {
        Fourth.SetActive(false);
        Fifth.SetActive(true);
        Invoke("Fun6th", 4f);
    }

    void Fun6th()
    {
        Fifth.SetActive(false);
        PlayerPrefs.SetInt("Install", 1);
    }
}
