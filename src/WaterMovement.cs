/*
 * Scrolls the main texture horizontally at 0.25 offset units per second, so a repeating texture
 * wraps every 4 seconds.
 */
using UnityEngine;

public class WaterMovement : MonoBehaviour
{
    Renderer rend;
    float scrollSpeed = 0.25f;

    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    void Update()
    {
        float offset = Time.time * scrollSpeed;
        // Accessing material gives this renderer its own material instance, so other objects
        // sharing the material do not scroll.
        rend.material.SetTextureOffset("_MainTex", new Vector2(offset,0));
    }
}
