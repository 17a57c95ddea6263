using SolsaVia;
using UnityEngine;

public class FLoad : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Loads the Welcome scene as soon as this object starts.
        SXDirector.SP.LoadScene("Welcome");

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
