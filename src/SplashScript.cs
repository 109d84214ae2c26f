using UnityEngine;

public class SplashScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Invoke("MyFun", 3);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void MyFun()
    {
        Application.LoadLevel("Menu");
    }
}
