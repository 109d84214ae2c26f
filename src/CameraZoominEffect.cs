/*
 * Moves this camera object toward a close scope anchor or a far anchor for the gun chosen by the
 * saved gun index. It moves to the scope anchor while that gun's Zooming flag is set and the zoom
 * slider is above zero. Start picks the gun from MyGuns with the same PlayerPrefs key, remembers
 * the start position and disables the component, so Update runs only after enabled is set true
 * again. BackToReal puts the object back at that remembered position.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraZoominEffect : MonoBehaviour
{
    public GameObject[] MyGuns;
    public GameObject Gun;

    public GameObject Scope1, Far1;
    public GameObject Scope2, Far2;
    public GameObject Scope3, Far3;
    public GameObject Scope4, Far4;
    public Vector3 Prev;
    public GameObject MyScope;
    public Slider ZoomSlider;
    // Start is called before the first frame update
    void Start()
    {
        // The saved gun index must fall within MyGuns, or this lookup throws.
        Gun = MyGuns[PlayerPrefs.GetInt("gun")];
        Prev = transform.position;
        enabled = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (PlayerPrefs.GetInt("gun") == 0)
        {


            // Zooms in only while both conditions hold. Otherwise the object drifts back toward
            // the far anchor and MyScope is shrunk to zero scale.
            if (Gun.GetComponent<Gun>().Zooming == true && ZoomSlider.value > 0f)
            {


                // MoveTowards limits each frame's step. Here that is Time.deltaTime * 1.5, which
                // is 0.025 units at 60 fps. Toward the far anchor it is deltaTime / 5, about
                // 0.0033 units, so zooming out is 7.5 times slower.
                transform.position = Vector3.MoveTowards(transform.position, Scope1.transform.position, Time.deltaTime * 1.5f);
            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, Far1.transform.position, Time.deltaTime / 5);
                MyScope.transform.localScale = new Vector3(0f, 0f, 0f);
            }
        }



        // The same branch repeats for gun indices 1 to 3 with their own anchor pairs. An index
        // outside 0 to 3 leaves the position unchanged.
        if (PlayerPrefs.GetInt("gun") == 1)
        {


            if (Gun.GetComponent<Gun>().Zooming == true && ZoomSlider.value > 0f)
            {


                transform.position = Vector3.MoveTowards(transform.position, Scope2.transform.position, Time.deltaTime * 1.5f);
            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, Far2.transform.position, Time.deltaTime / 5);
                MyScope.transform.localScale = new Vector3(0f, 0f, 0f);
            }
        }




        if (PlayerPrefs.GetInt("gun") == 2)
        {


            if (Gun.GetComponent<Gun>().Zooming == true && ZoomSlider.value > 0f)
            {


                transform.position = Vector3.MoveTowards(transform.position, Scope3.transform.position, Time.deltaTime * 1.5f);
            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, Far3.transform.position, Time.deltaTime / 5);
                MyScope.transform.localScale = new Vector3(0f, 0f, 0f);
            }
        }
        if (PlayerPrefs.GetInt("gun") == 3)
        {


            if (Gun.GetComponent<Gun>().Zooming == true && ZoomSlider.value > 0f)
            {


                transform.position = Vector3.MoveTowards(transform.position, Scope4.transform.position, Time.deltaTime * 1.5f);
            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, Far4.transform.position, Time.deltaTime / 5);
                MyScope.transform.localScale = new Vector3(0f, 0f, 0f);
            }
        }


    }
    /// <summary>
    /// Jumps straight back to the position recorded in Start, with no easing.
    /// </summary>
    public void BackToReal()
    {
        transform.position = Prev;
    }
}
