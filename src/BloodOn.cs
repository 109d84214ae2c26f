/*
 * Watches this object's Animator each frame and, once its Die bool turns true, hides Path after
 * 0.1 seconds and, after Time seconds, shows BloodSplash and makes the Rigidbody kinematic.
 */
using UnityEngine;

public class BloodOn : MonoBehaviour
{
    bool DeadFlag;
    public GameObject BloodSplash;
    public float Time;
    public GameObject Path;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (gameObject.GetComponent<Animator>().GetBool("Die") == true && DeadFlag==false)
        {
            // Latching DeadFlag keeps the two Invokes from being scheduled again on every later
            // frame.
            DeadFlag = true;
            Invoke("BloodSplashOn", Time);
            Invoke("PathFalse", 0.1f);
        }
    }
    void BloodSplashOn()
    {

        BloodSplash.SetActive(true);
        gameObject.GetComponent<Rigidbody>().isKinematic = true;
    }
    void PathFalse()
    {
        if (Path)
        {
            Path.SetActive(false);
        }
    }
}
