using UnityEngine;

public class NotDestory : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
       // Keeps this GameObject across scene loads from its first Start onward.
       DontDestroyOnLoad(this);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
