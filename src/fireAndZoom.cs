/*
 * Handles two buttons by object name: fireBtn calls Shoot on the player's GunHanddle and stays
 * disabled for one second until makeEnable runs, while zoomBtn calls Zoom.
 */
using UnityEngine;


public class fireAndZoom : MonoBehaviour {
    void OnClick()
    {
        switch (name)
        {
            case "fireBtn":

                GameObject.FindGameObjectWithTag(Constants.Player).GetComponent<GunHanddle>().Shoot();
                GetComponent<UIButton>().isEnabled = false;
                Invoke("makeEnable", 1.0f);
        
                break;
            case "zoomBtn":
                GameObject.FindGameObjectWithTag(Constants.Player).GetComponent<GunHanddle>().Zoom();
                break;

        }
    }
    void makeEnable()
    {
        GetComponent<UIButton>().isEnabled = true;
    }
}
