/*
 * Drives a bullet that flies toward the object tagged love, with its own camera, and reacts when
 * it hits. Start aims it, shows the gun child for the saved gun index and, three seconds later,
 * detaches the gun and starts the repeating camera move. Update lerps toward the target while a is
 * 0 and tunes smoothSpeed by distance. Within 0.5 units, it schedules the DoThis method for the
 * current level. A trigger hit on a floor object, or on a Criminal when one enemy remains, stops
 * the flight, plays that object's Die animation and clears DeadFlag, which MoveCamera reads.
 */
using UnityEngine;
using UnityStandardAssets.Utility;


public class bullet_follow_action : MonoBehaviour
{
    public GameObject muzzle;
    public float smoothSpeed;
    RaycastHit hit;
    /// <summary>
    /// Distance to the target, refreshed only while a is 0. After a hit it keeps its last value.
    /// </summary>
    float dis = 0f;
    /// <summary>
    /// 0 while in flight. Either hit branch sets it to 1, which freezes both position and dis.
    /// </summary>
    public int a = 0;
    /// <summary>
    /// Set in Start and cleared once the level reaction is scheduled, so that reaction is scheduled
    /// only once.
    /// </summary>
    public bool flag;
    public GameObject GunToBeShownOnFire;
    public GameObject BulletToBeShown;
    public GameObject BulletCamera;
    public GameObject[] MuzzleTobeShownOnFire;
    /// <summary>
    /// Working copies of BulletCamera's local position, rewritten on each MoveCamera tick.
    /// </summary>
    public float DummyX, DummyY, DummyZ;
    public float DummyX2, DummyY2, DummyZ2;
    string InnocentName;
    /// <summary>
    /// True from Start until a hit, then false. MoveCamera uses it to pick which camera drift to
    /// apply.
    /// </summary>
    public bool DeadFlag;
    public GameObject Clot;
    // Start is called before the first frame update
    void Start()
    {
        // The first object tagged love becomes the flight target and must exist for the LookAt
        // below.
        muzzle = GameObject.FindGameObjectWithTag("love");
        flag = true;
        DeadFlag = true;
        transform.LookAt(muzzle.transform.position);

        // For Guns
        GunToBeShownOnFire.transform.GetChild(PlayerPrefs.GetInt("gun")).gameObject.SetActive(true);
        // The child index comes from the same saved gun key used elsewhere, so it must be within
        // GunToBeShownOnFire's child count.
        BulletToBeShown.SetActive(true);
        // Initial Lerp factor. Update replaces it with 4 or 3 as soon as dis is under 80, so 0.01
        // lasts only while the target is 80 or more units away.
        smoothSpeed = 0.01f;

        // GameObject.Find returns only active objects, so both lookups find GunView only while it
        // is still shown.
        if (GameObject.Find("GunView"))
        {
            GameObject.Find("GunView").SetActive(false);
        }

        // After 3 seconds, GunParentNull starts the camera drift and leaves the gun behind.
        Invoke("GunParentNull", 3f);
    }
    void OnEnable()
    {

    }

    void Update()
    {


        // A hit sets a to 1 and stops both the distance update and the movement.
        if (a == 0)
        {
            dis = Vector3.Distance(transform.position, muzzle.transform.position);
        }


        if (a == 0)
        {
            // Each frame closes unscaledDeltaTime * smoothSpeed of the remaining gap, ignoring
            // time scale. At 60 fps with smoothSpeed 4, that is about 6.7% per frame, so the
            // bullet slows as it nears the target.
            transform.position = Vector3.Lerp(transform.position, muzzle.transform.position, Time.unscaledDeltaTime * smoothSpeed);
        }

        Physics.Raycast(transform.position, transform.forward, out hit, 5);

        // Within 0.5 units, the level's reaction runs one second later, and clearing flag first
        // keeps it to one schedule.
        if (dis < 0.5f && flag == true)
        {

            flag = false;
            int LevelNumber = PlayerPrefs.GetInt("level_num") + 1;

            // The method name is built from the one-based level, so a saved level_num of 2 invokes
            // DoThis3. This class defines DoThis1 through DoThis9.
            Invoke("DoThis" + LevelNumber, 1f);
        }


        // For Gun Bullets
        if (dis < 40)
        {
            // Distance bands: under 40 uses 4 and between 40 and 80 uses 3. At exactly 40, or at
            // 80 and beyond, the current value stays.
            smoothSpeed = 4f;
        }
        if (dis < 80 && dis > 40)
        {
            smoothSpeed = 3f;
        }
    }

    void OnTriggerEnter(Collider col)
    {

        // A floor hit stops the bullet, mutes and hides child 0, and disables the struck collider
        // so it cannot trigger again. It also plays that object's Die animation and audio.
        if (col.gameObject.tag == "floor")
        {
            a = 1;
            Invoke("CameraOff", 1f);
            gameObject.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.GetComponent<AudioSource>().enabled = false;
            col.enabled=false;

            col.gameObject.GetComponent<Animator>().enabled = true;
            col.gameObject.GetComponent<Animator>().SetBool("Die", true);
            col.gameObject.GetComponent<AudioSource>().enabled = true;
            // Clearing DeadFlag switches MoveCamera to the pull-back camera path.
            DeadFlag = false;
            // On impact, child 3 is shown and child 4 hidden. Both hit branches make the same
            // swap.
            gameObject.transform.GetChild(3).gameObject.SetActive(true);
            gameObject.transform.GetChild(4).gameObject.SetActive(false);
        }




        // A Criminal counts here only when it is the last enemy left. Earlier Criminal contacts
        // leave the bullet flying.
        if (col.gameObject.tag == "Criminal" && GameObject.Find("Scripts").GetComponent<EnemyCounter>().TotalEnemies == 1)
        {
            a = 1;
            Invoke("CameraOff", 1f);
            gameObject.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.GetComponent<AudioSource>().enabled = false;
            col.enabled=false;

            col.gameObject.GetComponent<Animator>().enabled = true;
            col.gameObject.GetComponent<Animator>().SetBool("Die", true);
            col.gameObject.GetComponent<AudioSource>().enabled = true;
            DeadFlag = false;
            gameObject.transform.GetChild(3).gameObject.SetActive(true);
            gameObject.transform.GetChild(4).gameObject.SetActive(false);
        }
    }
    void CameraOff()
    {

    }
    /// <summary>
    /// Level 1: each Characters child after index 0 gets its Animator enabled and Run set. Each
    /// Paths Run child after index 0 is activated. Both parents are found by name, so they must be
    /// active.
    /// </summary>
    void DoThis1()
    {
        GameObject xC = GameObject.Find("Characters");
        for (int i = 1; i <= (xC.transform.childCount - 1); i++)
        {
            xC.transform.GetChild(i).gameObject.GetComponent<Animator>().enabled = true;
            xC.transform.GetChild(i).gameObject.GetComponent<Animator>().SetBool("Run", true);
        }
        //==============Paths Run
        GameObject xPRun = GameObject.Find("Paths Run");
        for (int i = 1; i <= (xPRun.transform.childCount - 1); i++)
        {
            xPRun.transform.GetChild(i).gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Like level 1, except the child named Girl2 gets its Animator enabled but not Run.
    /// </summary>
    void DoThis2()
    {
        GameObject xC = GameObject.Find("Characters");
        for (int i = 1; i <= (xC.transform.childCount - 1); i++)
        {
            xC.transform.GetChild(i).gameObject.GetComponent<Animator>().enabled = true;
            if (xC.transform.GetChild(i).gameObject.name != "Girl2")
            {
                xC.transform.GetChild(i).gameObject.GetComponent<Animator>().SetBool("Run", true);
            }
        }
        //==============Paths Run
        GameObject xPRun = GameObject.Find("Paths Run");
        for (int i = 1; i <= (xPRun.transform.childCount - 1); i++)
        {
            xPRun.transform.GetChild(i).gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Enables the Animators from child 1 onward, then sets Run on children 1 to 3 and Nervous on 4
    /// and 5. Characters therefore needs at least six children.
    /// </summary>
    void DoThis3()
    {
        GameObject xC = GameObject.Find("Characters");
        for (int i = 1; i <= (xC.transform.childCount - 1); i++)
        {
            xC.transform.GetChild(i).gameObject.GetComponent<Animator>().enabled = true;
        }

        xC.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("Run", true);
        xC.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("Run", true);
        xC.transform.GetChild(3).gameObject.GetComponent<Animator>().SetBool("Run", true);
        xC.transform.GetChild(4).gameObject.GetComponent<Animator>().SetBool("Nervous", true);
        xC.transform.GetChild(5).gameObject.GetComponent<Animator>().SetBool("Nervous", true);

        //==============Paths Run
        GameObject xPRun = GameObject.Find("Paths Run");
        for (int i = 1; i <= (xPRun.transform.childCount - 1); i++)
        {
            xPRun.transform.GetChild(i).gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Same reaction as DoThis3.
    /// </summary>
    void DoThis4()
    {
        GameObject xC = GameObject.Find("Characters");
        for (int i = 1; i <= (xC.transform.childCount - 1); i++)
        {
            xC.transform.GetChild(i).gameObject.GetComponent<Animator>().enabled = true;
        }

        xC.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("Run", true);
        xC.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("Run", true);
        xC.transform.GetChild(3).gameObject.GetComponent<Animator>().SetBool("Run", true);
        xC.transform.GetChild(4).gameObject.GetComponent<Animator>().SetBool("Nervous", true);
        xC.transform.GetChild(5).gameObject.GetComponent<Animator>().SetBool("Nervous", true);

        //==============Paths Run
        GameObject xPRun = GameObject.Find("Paths Run");
        for (int i = 1; i <= (xPRun.transform.childCount - 1); i++)
        {
            xPRun.transform.GetChild(i).gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Same reaction as DoThis3.
    /// </summary>
    void DoThis5()
    {
        GameObject xC = GameObject.Find("Characters");
        for (int i = 1; i <= (xC.transform.childCount - 1); i++)
        {
            xC.transform.GetChild(i).gameObject.GetComponent<Animator>().enabled = true;
        }

        xC.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("Run", true);
        xC.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("Run", true);
        xC.transform.GetChild(3).gameObject.GetComponent<Animator>().SetBool("Run", true);
        xC.transform.GetChild(4).gameObject.GetComponent<Animator>().SetBool("Nervous", true);
        xC.transform.GetChild(5).gameObject.GetComponent<Animator>().SetBool("Nervous", true);

        //==============Paths Run
        GameObject xPRun = GameObject.Find("Paths Run");
        for (int i = 1; i <= (xPRun.transform.childCount - 1); i++)
        {
            xPRun.transform.GetChild(i).gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Child 2 gets Nervous and children 3 and 4 get Run. Only the last two Paths Run children are
    /// activated: with five children, those are indices 4 and 3.
    /// </summary>
    void DoThis6()
    {
        GameObject xC = GameObject.Find("Characters");
        for (int i = 1; i <= (xC.transform.childCount - 1); i++)
        {
            xC.transform.GetChild(i).gameObject.GetComponent<Animator>().enabled = true;
        }
        xC.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("Nervous", true);
        xC.transform.GetChild(3).gameObject.GetComponent<Animator>().SetBool("Run", true);
        xC.transform.GetChild(4).gameObject.GetComponent<Animator>().SetBool("Run", true);


        GameObject xPRun = GameObject.Find("Paths Run");
        xPRun.transform.GetChild(xPRun.transform.childCount - 1).gameObject.SetActive(true);
        xPRun.transform.GetChild(xPRun.transform.childCount - 2).gameObject.SetActive(true);
    }
    void DoThis7()
    {
    }
    /// <summary>
    /// Only Characters child 1 starts running, on Paths Run child 1. The other characters keep
    /// their Animators as they were.
    /// </summary>
    void DoThis8()
    {
        GameObject xC = GameObject.Find("Characters");

        xC.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = true;
        xC.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("Run", true);

        GameObject xPRun = GameObject.Find("Paths Run");
        xPRun.transform.GetChild(1).gameObject.SetActive(true);

    }
    /// <summary>
    /// Unlike the other levels, this loop starts at index 0, so child 0's Animator is enabled too.
    /// Paths Run children 0 to 2 are activated.
    /// </summary>
    void DoThis9()
    {
        GameObject xC = GameObject.Find("Characters");
        for (int i = 0; i <= (xC.transform.childCount - 1); i++)
        {
            xC.transform.GetChild(i).gameObject.GetComponent<Animator>().enabled = true;
        }

        xC.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("Run", true);
        xC.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("Run", true);
        xC.transform.GetChild(3).gameObject.GetComponent<Animator>().SetBool("Run", true);

        GameObject xPRun = GameObject.Find("Paths Run");
        xPRun.transform.GetChild(0).gameObject.SetActive(true);
        xPRun.transform.GetChild(1).gameObject.SetActive(true);
        xPRun.transform.GetChild(2).gameObject.SetActive(true);
    }
    /// <summary>
    /// Unparenting keeps the gun at its world position while the bullet moves on. smoothSpeed 0.1
    /// holds only while dis is 80 or more, since Update overrides it below that. IncreaseSpeed
    /// raises it to 4 a second later.
    /// </summary>
    void GunParentNull()
    {
        StartCameraMove();
        GunToBeShownOnFire.transform.parent = null;
        BulletToBeShown.GetComponent<AudioSource>().enabled = true;
        smoothSpeed = 0.1f;
        Invoke("IncreaseSpeed", 1f);
    }
    void IncreaseSpeed()
    {
        smoothSpeed = 4f;
    }
    void StartCameraMove()
    {
        // Runs MoveCamera every 0.02 seconds in scaled time, so the camera path slows together with
        // the game.
        InvokeRepeating("MoveCamera", 0.001f, 0.02f);
    }
    /// <summary>
    /// Nudges BulletCamera's local position once per tick, and each axis stops one step past its
    /// limit. For example, z starting at -2.18 takes about 100 ticks, roughly 2 seconds, to pass
    /// -1.18.
    /// </summary>
    void MoveCamera()
    {
        if (DeadFlag == true)
        {
            DummyX = BulletCamera.transform.localPosition.x;
            DummyY = BulletCamera.transform.localPosition.y;
            DummyZ = BulletCamera.transform.localPosition.z;

            // Before a hit: x rises 0.0025 while at or below -0.28, and z rises 0.01 while at or
            // below -1.18.
            if (DummyX <= -0.28f)
            {
                DummyX = DummyX + 0.0025f;
            }
            if (DummyZ <= -1.18f)
            {
                DummyZ = DummyZ + 0.01f;
            }

            BulletCamera.transform.localPosition = new Vector3(DummyX, DummyY, DummyZ);
        }
        else
        {
            DummyX = BulletCamera.transform.localPosition.x;
            DummyY = BulletCamera.transform.localPosition.y;
            DummyZ = BulletCamera.transform.localPosition.z;

            // After a hit: x rises 0.005 while at or below 2.21, and z falls 0.01 while at or
            // above -5.69, pulling the camera back.
            if (DummyX <= 2.21f)
            {
                DummyX = DummyX + 0.005f;
            }
            if (DummyZ >= -5.69f)
            {
                DummyZ = DummyZ - 0.01f;
            }

            BulletCamera.transform.localPosition = new Vector3(DummyX, DummyY, DummyZ);
        }
    }
    /// <summary>
    /// Reparents Clot under the first object tagged Ragdoll, which must exist for this to work.
    /// </summary>
    void Set_Clot()
    {
        Clot.transform.parent = GameObject.FindGameObjectWithTag("Ragdoll").transform;
    }


}
