// Stand-in for the ControlFreak2 touch controls: a button that the host presses for one frame,
// and the Standard Assets namespace that the scripts name.
using UnityEngine;

namespace ControlFreak2
{
    public class TouchButton : MonoBehaviour
    {
        int pressedFrame = -1;

        // Host only: a tap on the button, seen in the next frame.
        public void Press() => pressedFrame = Time.frameCount + 1;

        public bool JustPressed() => enabled && gameObject.activeInHierarchy && pressedFrame == Time.frameCount;
    }
}

namespace UnityStandardAssets.Utility
{
    // bullet_follow_action only names this namespace.
    internal static class Unused { }
}
