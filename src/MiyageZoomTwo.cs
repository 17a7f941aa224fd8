/*
 * On creation removes the Key child when Room08's mIntMiyageType is 5, and leaves the view as
 * built at any other stage.
 */
using UnityEngine;

public class MiyageZoomTwo : MonoBehaviour
{
    Room08 BRc;

    void Awake()
    {
        BRc = GameObject.FindGameObjectWithTag("GameManager").gameObject.GetComponent<Room08>();
        VireSetting();
    }
    void VireSetting()
    {
        if ((BRc.mIntMiyageType == 5))
        {
            Destroy(transform.FindChild("Key").gameObject);
        }
    }  
}
