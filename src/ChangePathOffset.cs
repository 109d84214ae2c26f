using UnityEngine;
using UnityEngine.UI;

public class ChangePathOffset : MonoBehaviour
{
    public GameObject Path1;
    public GameObject Path2;
    public GameObject Path3;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Trigger names switch path sets: the first name swaps Path1 for Path2, the second swaps Path2
    /// for Path3 and resets the scale.
    /// </summary>
    void OnTriggerEnter(Collider obj)
    {

        if (obj.gameObject.name == "SetOffeset45")
        {
            // Destroy instead of deactivate, so passing the same trigger again cannot bring the
            // old path back.
            Destroy(Path1);
            Path2.SetActive(true);
        }
        if (obj.gameObject.name == "SetOffesetZero")
        {
            Destroy(Path2);
            Path3.SetActive(true);
            gameObject.transform.localScale = new Vector3(1f,1f,1f);
        }




    }
}
