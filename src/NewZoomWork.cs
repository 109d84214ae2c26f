/*
 * Button handlers toggle the scope. They set the zoom slider to a small nonzero value or to 0,
 * swap the two buttons, and switch pinch zooming on or off.
 */
using UnityEngine;
using UnityEngine.UI;


public class NewZoomWork : MonoBehaviour
{

    public Slider ZoomSlider;
    public GameObject ScopeOnButton, ScopeOffButton;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ScopeOn()
    {
        print("On");
        // Equals PinchZoom's default minScale, so this starts zooming without pinching and
        // pinching cannot drop below it.
        ZoomSlider.value = 0.01f;
        ScopeOnButton.SetActive(false);
        ScopeOffButton.SetActive(true);
        gameObject.GetComponent<PinchZoom>().enabled = true;
        // Advances the tutorial. Fun3rd acts only once, on the first scope use.
        gameObject.GetComponent<TutorialScript>().Fun3rd();
    }

    public void ScopeOff()
    {
        print("Off");
        ZoomSlider.value = 0;
        ScopeOnButton.SetActive(true);
        ScopeOffButton.SetActive(false);
        gameObject.GetComponent<PinchZoom>().enabled = false;
    }
}
