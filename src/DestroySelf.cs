using UnityEngine;

public class DestroySelf : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Destroy()
    {
        // Deactivates rather than destroys, so the object can be re-enabled later.
        gameObject.SetActive(false);
    }
}
