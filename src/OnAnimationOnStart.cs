using UnityEngine;

public class OnAnimationOnStart : MonoBehaviour
{
    public string AnimationName;
    // Use this for initialization
    void Start()
    {
        // AnimationName must name a bool parameter on the Animator. It is set only once.
        gameObject.GetComponent<Animator>().SetBool(AnimationName, true);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
