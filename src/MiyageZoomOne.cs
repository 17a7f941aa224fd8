/*
 * On creation reads Room08's mIntMiyageType: at 2 it removes the Kabusemono child, and at 3 it
 * also swaps the Lamp sprite. Any other value leaves the view as built.
 */
using UnityEngine;

public class MiyageZoomOne : MonoBehaviour
{
    Room08 BRc;

    void Awake()
    {
        BRc = GameObject.FindGameObjectWithTag("GameManager").gameObject.GetComponent<Room08>();
        VireSetting();
    }
    void VireSetting()
    {
        Debug.Log("BRc.mIntMiyageType" + BRc.mIntMiyageType);
		if (BRc.mIntMiyageType == 2)
        {
			Destroy(transform.FindChild("Kabusemono").gameObject);
		}
        else if ((BRc.mIntMiyageType == 3))
        {
            Destroy(transform.FindChild("Kabusemono").gameObject);
            transform.FindChild("Lamp").transform.GetComponent<UISprite>().spriteName = "stg08_item_miyage1_4";
        }

    }  
}
