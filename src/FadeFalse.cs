using UnityEngine;
using UnityEngine.UI;

public class FadeFalse : MonoBehaviour
{
    public bool flag;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Hides the image once its alpha is exactly 0; the flag clears 0.1 seconds later so it
        // works again.
        if (gameObject.GetComponent<Image>().color.a == 0f && flag == false)
        {
            gameObject.SetActive(false);
            flag = true;
            // Invoke still runs on the now-inactive object, so the flag resets.
            Invoke("ResetFlag", 0.1f);
        }
    }


    void ResetFlag()
    {
        flag = false;
    }
}
