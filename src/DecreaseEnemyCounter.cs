using UnityEngine;

/// <summary>
/// Lowers the level's enemy count Time seconds after this object's "Die" bool is set, once.
/// </summary>
public class DecreaseEnemyCounter : MonoBehaviour
{
    bool DeadFlag;
    public float Time;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (gameObject.GetComponent<Animator>().GetBool("Die") == true && DeadFlag==false)
        {
            DeadFlag = true;
            Invoke("DecreaseCounter", Time);
        }
    }
    void DecreaseCounter()
    {

        // Reaching 0 lets EnemyCounter finish the level; counting down twice can skip past 0.
        GameObject.Find("Scripts").GetComponent<EnemyCounter>().TotalEnemies--;
    }
}
