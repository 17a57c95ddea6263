/*
 * Each frame, enables this object's collider only while its GameObject name equals the current
 * correct choice ID as text, e.g. only the object named 12 reacts when the ID is 12. A
 * BoxCollider2D is used when present, otherwise the PolygonCollider2D, so one of the two must
 * exist.
 */
using SolsaVia;
using UnityEngine;

public class HideOther : MonoBehaviour
{
    private BoxCollider2D box;
    private PolygonCollider2D pol;
    // Start is called before the first frame update
    void Start()
    {
        pol = GetComponent<PolygonCollider2D>();
        box = GetComponent<BoxCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (SXSingleton<WordTGameCtrl>.SP.GetCurWinID.ToString() != this.gameObject.name)
        {

            if(box != null)
            {
                box.enabled = false;
            }
            else
            {
                pol.enabled = false;
            }
        }
        else
        {
            if (box != null)
            {
                box.enabled = true;
            }
            else
            {
                pol.enabled = true;
            }
        }
    }
}
