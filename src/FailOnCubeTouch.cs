using UnityEngine;

public class FailOnCubeTouch : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Touching an object named "Fail Cube" fails the level and fires on every such entry.
    /// </summary>
    void OnTriggerEnter(Collider obj)
    {

        if (obj.gameObject.name == "Fail Cube")
        {
            GameObject.Find("Scripts").GetComponent<GameStat>().FailFun();
        }
    }
}
