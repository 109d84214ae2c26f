/*
 * Drives the scope from the zoom slider every frame. While the slider is above 0 and
 * Scr.ReloadFlag is set, it enables Scr1, marks the gun chosen in Start from the saved "gun" index
 * as zooming, may show the fire button and plays the scope sound. Otherwise it undoes these steps.
 * A hold-breath meter on BreathWhiteImage drains while BreathFlag is set and refills otherwise.
 * Dummy and the static flag make sure that each delayed call is scheduled only once per zoom-in or
 * zoom-out.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyZoomScript : MonoBehaviour
{
    public GameObject[] MyGuns;
    public GameObject Gun;
    /// <summary>
    /// Static, so every instance shares it. It blocks repeated HideGun scheduling until the slider
    /// returns to exactly 0.
    /// </summary>
    public static bool flag;
    public Slider ZoomSlider;
    public GameObject GunView;
    public Text ZoomingText;
    public GameObject ZoomImage;
    public level_loading Scr;
    public CameraZoominEffect Scr1;
    /// <summary>
    /// Holds 0 before any zoom, 1 while zoomed and 2 after zooming out. Only the change from 1 to 2
    /// schedules the effect shutdown.
    /// </summary>
    public int Dummy;
    public GameObject FireButton;
    public GameObject ScopeZoomSound, HoldBreathSound;
    public bool BreathFlag;
    public GameObject BreathWhiteImage;
    // Use this for initialization

    void Awake()
    {
    }

    void Start()
    {
        Gun = MyGuns[PlayerPrefs.GetInt("gun")];
        flag = true;
        Dummy = 0;
    }

    // Update is called once per frame
    void Update()
    {

        if(BreathFlag)
        {
            // Drains 0.0025 per frame and refills at the same rate, so a full meter empties in 400
            // frames, about 6.7 seconds at 60 fps.
            BreathWhiteImage.GetComponent<Image>().fillAmount -= 0.0025f;
            HoldBreathSound.SetActive(true);
        }

        if(BreathWhiteImage.GetComponent<Image>().fillAmount <= 0)
        {
            HoldBreathSound.SetActive(false);
            BreathFlag = false;
        }


        if(BreathWhiteImage.GetComponent<Image>().fillAmount <= 1 && BreathFlag == false)
        {
            BreathWhiteImage.GetComponent<Image>().fillAmount += 0.0025f;
        }


        if (ZoomSlider.value > 0 && Scr.ReloadFlag == true)
        {

            Scr1.enabled = true;

            Gun.GetComponent<Gun>().Zooming = true;
            Dummy = 1;
            // The fire button is hidden while the pause panel is open. Otherwise it is shown only
            // when the gun's ButtonFalseFlag is set.
            if (GameObject.Find("Scripts").GetComponent<GameStat>().PausePanel.activeInHierarchy == false)
            {
                if (Gun.GetComponent<Gun>().ButtonFalseFlag == true)
                {
                    FireButton.SetActive(true);
                }
            }
            else
            {
                FireButton.SetActive(false);
            }
            ScopeZoomSound.SetActive(true);
        }
        else
        {
            ScopeZoomSound.SetActive(false);
            FireButton.SetActive(false);
            Gun.GetComponent<Gun>().Zooming = false;

            if (Dummy == 1)
            {
                // Runs only on the first frame after zooming out. ZoomEffectOffLater waits another
                // second, so Scr1 turns off about 1.5 s later.
                Invoke("ZoomEffectOffLater", 0.5f);
            }
            Dummy = 2;
        }


        if (Gun.GetComponent<Gun>().Zooming == true && flag == true)
        {
            flag = false;
            // Hides the gun model 0.18 s after zooming starts. flag stays false until the slider
            // is back at 0.
            Invoke("HideGun", 0.18f);
        }


        // Only a value of exactly 0 resets the zoom state. Small positive values, such as the 0.01
        // set by ScopeOn, still count as zoomed.
        if (ZoomSlider.value == 0)
        {
            flag = true;
            ZoomImage.SetActive(false);

            Gun.GetComponent<Gun>().HideGunWhileZooming = false;

            GunView.GetComponent<Camera>().enabled = true;


            Gun.GetComponent<Gun>().ZoomCrosshairSize = 0;
        }



        

    }


    void HideGun()
    {
       
        Gun.GetComponent<Gun>().HideGunWhileZooming = true;
    }


    void ZoomEffectOffLater()
    {
        Invoke("ZoomEffectOff", 1f);
       
    }

    void ZoomEffectOff()
    {
        Scr1.enabled = false;
    }


    public void StartBreathing()
    {

        // Breathing can start only from a full meter. Image clamps fillAmount to 0..1, so the
        // refill settles at exactly 1.
        if(BreathWhiteImage.GetComponent<Image>().fillAmount == 1)
        {
            BreathFlag = true;
        }
      
    }
}
