using UnityEngine;

/// <summary>
/// Removes the object TimeToDestroy seconds after it starts.
/// </summary>
public class DestroyAfterSomeTime : MonoBehaviour
{
    public float TimeToDestroy;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("DestroySelf", TimeToDestroy);
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void DestroySelf()
    {
        Destroy(gameObject);
    }
}
