using UnityEngine;

public class SplashScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Switches to the "Menu" scene after three seconds. That scene must be in the build.
        Invoke("LoadMenu", 3);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void LoadMenu()
    {
        Application.LoadLevel("Menu");
    }
}
