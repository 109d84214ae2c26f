/*
 * When a collider named Explosion enters this trigger, sets the Animator's Die bool and hides
 * BikerPath after 0.5 seconds. After 4 seconds, asks the GameStat on the Scripts object to
 * complete the level.
 */
using UnityEngine;

public class CompleteOnExplosionTouch : MonoBehaviour
{
    public GameObject BikerPath;
    bool CompleteFlag;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider obj)
    {

        if (obj.gameObject.name == "Explosion")
        {
            gameObject.GetComponent<Animator>().SetBool("Die", true);
            Invoke("PathFalse", 0.5f);
            Invoke("CompleteFun", 4f);
        }
    }
    void PathFalse()
    {
        BikerPath.SetActive(false);
    }
    void CompleteFun()
    {
        // Each Explosion entry schedules another call, but the flag lets only the first one reach
        // GameStat.
        if (CompleteFlag == false)
        {
            GameObject.Find("Scripts").GetComponent<GameStat>().CompleteFun();
            CompleteFlag = true;
        }
    }
}
