using UnityEngine;
using UnityEngine.UI;

public class PinchZoom : MonoBehaviour
{
    public Slider ZoomSlider;
    public float scaleFactor = 0.01f;
    public float minScale = 0.01f;
    public float maxScale = 5f;
    bool flag;
    // Use this for initialization
    void Start()
    {
        flag = true;
    }

    // Update is called once per frame
    void Update()
    {

        // Pinching needs exactly two touches. With one or three fingers the slider stays
        // unchanged.
        if (Input.touchCount == 2)
        {

            // Store both touches.
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // Find the position in the previous frame of each touch.
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            // Find the magnitude of the vector (the distance) between the touches in each frame.
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Find the difference in the distances between each frame.
            float deltaMagnitudeDiff = touchDeltaMag - prevTouchDeltaMag;

            // Spreading the fingers raises the slider: 50 px wider times 0.01 adds 0.5.
            ZoomSlider.value += deltaMagnitudeDiff * scaleFactor;
            // By default this clamps to 0.01..5, so pinching alone never brings the slider back to
            // 0.
            ZoomSlider.value = Mathf.Clamp(ZoomSlider.value, minScale, maxScale);



            if (PlayerPrefs.GetInt("Install") == 0)
            {
                if (flag == true)
                {
                    flag = false;
                }
            }



        }

    }
}
