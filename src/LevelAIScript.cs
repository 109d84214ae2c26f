/*
 * Starts the scripted movement for the current level. A tenth of a second after Start, it calls
 * the method named Level plus the one-based level number, taken from the stored zero-based
 * level_num. Each level method switches on children of the "Paths Run" object and sets Animator
 * bools on children of "Characters" so they run, look nervous or shoot. It then switches off the
 * path object whose name is built from Gun.InnocentName, so that character does not take its path.
 * Level8 also swaps gun objects by tag and schedules Level8Fail, which calls GameStat.FailFun
 * unless Gun.KillShot is 1 by then.
 */
using UnityEngine;

/// <summary>
/// Keeps no state of its own; each level method looks up scene objects by name, tag and child index
/// at the moment it runs.
/// </summary>
public class LevelAIScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // level_num is stored zero-based, so adding 1 gives the method suffix: a stored 2 gives 3,
        // and the call below runs Level3.
        int LevelNumber = PlayerPrefs.GetInt("level_num") + 1;
        // Invoke finds the method by its string name, so renaming any LevelN method breaks this
        // call without a compile error; the delay runs it after Start has returned.
        Invoke("Level" + LevelNumber, .1f);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Requires every child of Characters to carry an Animator, since GetComponent&lt;Animator&gt;
    /// is used on each child without a check.
    /// </summary>
    void Level1()
    {
        GameObject gObjForPath = GameObject.Find("Paths Run");
        // i runs from 0 to childCount - 1, so every child path is activated; with no children the
        // loop body never runs.
        for (int i = 0; i <= gObjForPath.transform.childCount - 1; ++i)
        {
            gObjForPath.transform.GetChild(i).gameObject.SetActive(true);
        }
        GameObject gObjForCharacters = GameObject.Find("Characters");
        for (int i = 0; i <= gObjForCharacters.transform.childCount - 1; ++i)
        {
            // The name test is an exact, case-sensitive string comparison, so only a child named
            // exactly Biker gets Nervous instead of Run.
            if (gObjForCharacters.transform.GetChild(i).gameObject.name != "Biker")
            {
                gObjForCharacters.transform.GetChild(i).gameObject.GetComponent<Animator>().SetBool("Run", true);
            }
            else
            {
                gObjForCharacters.transform.GetChild(i).gameObject.GetComponent<Animator>().SetBool("Nervous", true);
            }
        }

        // The innocent's path name here is "PathFor" joined directly to Gun.InnocentName with no
        // space, unlike the "Path for " form used from Level3 on.
        string Innocent = Gun.InnocentName;
        // Find runs once to test and again to act; the test skips the switch-off when no active
        // object has that name.
        if (GameObject.Find("PathFor" + Innocent))
        {
            GameObject.Find("PathFor" + Innocent).SetActive(false);
        }
    }

    /// <summary>
    /// Same flow as Level1 with a different cast: one named child runs, Girl2 goes idle, and every
    /// other child turns Nervous; both bodyguard paths are also hidden.
    /// </summary>
    void Level2()
    {
        GameObject gObjForPath = GameObject.Find("Paths Run");
        for (int i = 0; i <= gObjForPath.transform.childCount - 1; ++i)
        {
            gObjForPath.transform.GetChild(i).gameObject.SetActive(true);
        }
        GameObject gObjForCharacters = GameObject.Find("Characters");
        for (int i = 0; i <= gObjForCharacters.transform.childCount - 1; ++i)
        {
            if (gObjForCharacters.transform.GetChild(i).gameObject.name != "Surgei Surkov")
            {
                if (gObjForCharacters.transform.GetChild(i).gameObject.name != "Girl2")
                {
                    gObjForCharacters.transform.GetChild(i).gameObject.GetComponent<Animator>().SetBool("Nervous", true);
                }
                else
                {
                    // Idle is raised while Talking and Bye are lowered together, leaving Idle as
                    // the only one of the three set on that child's Animator.
                    gObjForCharacters.transform.GetChild(i).gameObject.GetComponent<Animator>().SetBool("Idle", true);
                    gObjForCharacters.transform.GetChild(i).gameObject.GetComponent<Animator>().SetBool("Talking", false);
                    gObjForCharacters.transform.GetChild(i).gameObject.GetComponent<Animator>().SetBool("Bye", false);

                }
            }
            else
            {
                gObjForCharacters.transform.GetChild(i).gameObject.GetComponent<Animator>().SetBool("Run", true);
            }
        }

        // Find returns null for a missing or inactive path, as after Level2OnHeli, so each is guarded.
        if (GameObject.Find("PathForBodyGuard1"))
        {
            GameObject.Find("PathForBodyGuard1").SetActive(false);
        }
        if (GameObject.Find("PathForBodyGuard2"))
        {
            GameObject.Find("PathForBodyGuard2").SetActive(false);
        }
        string Innocent = Gun.InnocentName;
        if (GameObject.Find("PathFor" + Innocent))
        {
            GameObject.Find("PathFor" + Innocent).SetActive(false);
        }
    }

    /// <summary>
    /// Sets animations by fixed child index (0, 4 and 5 Nervous; 1 to 3 Run), so Characters needs
    /// at least six children in this order, since GetChild throws for an index out of range.
    /// </summary>
    void Level3()
    {

        GameObject gObjForPath = GameObject.Find("Paths Run");
        // Starting at 1 leaves child 0 of Paths Run in whatever state the scene gave it.
        for (int i = 1; i <= gObjForPath.transform.childCount - 1; ++i)
        {
            gObjForPath.transform.GetChild(i).gameObject.SetActive(true);
        }
        GameObject gObjForCharacters = GameObject.Find("Characters");
        gObjForCharacters.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("Nervous", true);
        gObjForCharacters.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("Run", true);
        gObjForCharacters.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("Run", true);
        gObjForCharacters.transform.GetChild(3).gameObject.GetComponent<Animator>().SetBool("Run", true);
        gObjForCharacters.transform.GetChild(4).gameObject.GetComponent<Animator>().SetBool("Nervous", true);
        gObjForCharacters.transform.GetChild(5).gameObject.GetComponent<Animator>().SetBool("Nervous", true);

        string Innocent = Gun.InnocentName;
        // From this level on the name carries spaces: for an innocent named X the object looked up
        // is "Path for X".
        if (GameObject.Find("Path for " + Innocent))
        {
            GameObject.Find("Path for " + Innocent).SetActive(false);
        }
    }

    /// <summary>
    /// Runs the same steps as Level3, child for child.
    /// </summary>
    void Level4()
    {

        GameObject gObjForPath = GameObject.Find("Paths Run");
        for (int i = 1; i <= gObjForPath.transform.childCount - 1; ++i)
        {
            gObjForPath.transform.GetChild(i).gameObject.SetActive(true);
        }
        GameObject gObjForCharacters = GameObject.Find("Characters");
        gObjForCharacters.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("Nervous", true);
        gObjForCharacters.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("Run", true);
        gObjForCharacters.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("Run", true);
        gObjForCharacters.transform.GetChild(3).gameObject.GetComponent<Animator>().SetBool("Run", true);
        gObjForCharacters.transform.GetChild(4).gameObject.GetComponent<Animator>().SetBool("Nervous", true);
        gObjForCharacters.transform.GetChild(5).gameObject.GetComponent<Animator>().SetBool("Nervous", true);

        string Innocent = Gun.InnocentName;
        if (GameObject.Find("Path for " + Innocent))
        {
            GameObject.Find("Path for " + Innocent).SetActive(false);
        }
    }

    /// <summary>
    /// Like Level3, but children 0 and 1 turn Nervous and 2 to 5 Run.
    /// </summary>
    void Level5()
    {

        GameObject gObjForPath = GameObject.Find("Paths Run");
        for (int i = 1; i <= gObjForPath.transform.childCount - 1; ++i)
        {
            gObjForPath.transform.GetChild(i).gameObject.SetActive(true);
        }
        GameObject gObjForCharacters = GameObject.Find("Characters");
        gObjForCharacters.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("Nervous", true);
        gObjForCharacters.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("Nervous", true);
        gObjForCharacters.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("Run", true);
        gObjForCharacters.transform.GetChild(3).gameObject.GetComponent<Animator>().SetBool("Run", true);
        gObjForCharacters.transform.GetChild(4).gameObject.GetComponent<Animator>().SetBool("Run", true);
        gObjForCharacters.transform.GetChild(5).gameObject.GetComponent<Animator>().SetBool("Run", true);

        string Innocent = Gun.InnocentName;
        if (GameObject.Find("Path for " + Innocent))
        {
            GameObject.Find("Path for " + Innocent).SetActive(false);
        }
    }

    /// <summary>
    /// Starts no paths or animations for level 6.
    /// </summary>
    void Level6()
    {
    }

    /// <summary>
    /// Activates every path and sets Run on every character, with no exceptions.
    /// </summary>
    void Level7()
    {

        GameObject gObjForPath = GameObject.Find("Paths Run");
        for (int i = 0; i <= gObjForPath.transform.childCount - 1; ++i)
        {
            gObjForPath.transform.GetChild(i).gameObject.SetActive(true);
        }
        GameObject gObjForCharacters = GameObject.Find("Characters");
        for (int i = 0; i <= gObjForCharacters.transform.childCount - 1; ++i)
        {

            gObjForCharacters.transform.GetChild(i).gameObject.GetComponent<Animator>().SetBool("Run", true);


        }

        string Innocent = Gun.InnocentName;
        if (GameObject.Find("Path for " + Innocent))
        {
            GameObject.Find("Path for " + Innocent).SetActive(false);
        }
    }

    /// <summary>
    /// Hides the two GunToBeFalse objects and reveals the two GunToBeTrue objects, sets four
    /// characters' animations and one path, then starts the fail timer.
    /// </summary>
    void Level8()
    {
        // FindGameObjectsWithTag returns only active objects; the two matches get identical
        // treatment, so which one lands at [0] does not matter.
        GameObject[] gObjsGunToBeFalse = GameObject.FindGameObjectsWithTag("GunToBeFalse");

        if (gObjsGunToBeFalse[0])
        {
            gObjsGunToBeFalse[0].SetActive(false);
        }
        if (gObjsGunToBeFalse[1])
        {
            gObjsGunToBeFalse[1].SetActive(false);
        }

        GameObject[] gObjsGunToBeTrue = GameObject.FindGameObjectsWithTag("GunToBeTrue");
        if (gObjsGunToBeTrue[0])
        {
            // These objects must already be active to be found by tag; enabling the MeshRenderer
            // and activating child 0 is what makes them appear.
            gObjsGunToBeTrue[0].GetComponent<MeshRenderer>().enabled = true;
            gObjsGunToBeTrue[0].transform.GetChild(0).gameObject.SetActive(true);
        }
        if (gObjsGunToBeTrue[1])
        {
            gObjsGunToBeTrue[1].GetComponent<MeshRenderer>().enabled = true;
            gObjsGunToBeTrue[1].transform.GetChild(0).gameObject.SetActive(true);
        }

        GameObject gObjForCharacters = GameObject.Find("Characters");
        gObjForCharacters.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("Nervous", true);
        gObjForCharacters.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("Run", true);
        // Children 2 and 3 get Shoot rather than Run or Nervous.
        gObjForCharacters.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("Shoot", true);
        gObjForCharacters.transform.GetChild(3).gameObject.GetComponent<Animator>().SetBool("Shoot", true);

        GameObject gObjForPath = GameObject.Find("Paths Run");
        // Only path child 1 is switched on here, not the whole set.
        gObjForPath.transform.GetChild(1).gameObject.SetActive(true);
        string Innocent = Gun.InnocentName;
        if (GameObject.Find("Path for " + Innocent))
        {
            GameObject.Find("Path for " + Innocent).SetActive(false);
        }
        // After 8 seconds Level8Fail ends the level as failed unless Gun.KillShot is 1 by then.
        Invoke("Level8Fail", 8f);
    }

    /// <summary>
    /// Reached only through the Invoke in Level8; any KillShot other than 1, 0 included, calls
    /// FailFun on the GameStat of the object named Scripts.
    /// </summary>
    void Level8Fail()
    {
        if (Gun.KillShot != 1)
        {
            GameObject.Find("Scripts").GetComponent<GameStat>().FailFun();
        }
       

    }

    /// <summary>
    /// Activates every path and sets Run on every character except child 0; the loop starting at 1
    /// is what leaves that Animator unchanged.
    /// </summary>
    void Level9()
    {

        GameObject gObjForPath = GameObject.Find("Paths Run");
        for (int i = 0; i <= gObjForPath.transform.childCount - 1; ++i)
        {
            gObjForPath.transform.GetChild(i).gameObject.SetActive(true);
        }
        GameObject gObjForCharacters = GameObject.Find("Characters");
        for (int i = 1; i <= gObjForCharacters.transform.childCount - 1; ++i)
        {
            gObjForCharacters.transform.GetChild(i).gameObject.GetComponent<Animator>().SetBool("Run", true);

        }

        string Innocent = Gun.InnocentName;
        if (GameObject.Find("Path for " + Innocent))
        {
            GameObject.Find("Path for " + Innocent).SetActive(false);
        }
    }
}
