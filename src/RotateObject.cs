using UnityEngine;

public class RotateObject : MonoBehaviour
{

    public string AxisToRotate;
    public float Speed;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Speed is in degrees per frame, so the spin depends on frame rate. Any other axis string
        // does nothing.
        if (AxisToRotate == "x")
            gameObject.transform.Rotate(Speed, 0, 0);

        if (AxisToRotate == "y")
            gameObject.transform.Rotate(0, Speed, 0);

        if (AxisToRotate == "z")
            gameObject.transform.Rotate(0, 0, Speed);
    }
}
