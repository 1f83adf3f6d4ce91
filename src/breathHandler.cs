/*
 * Drives a breath-hold button. While breathing, the UISprite fill refills and the button stays
 * disabled until the fill is full. Clicking zeroes the player's FPSController sway noise and
 * freezes the Animator, and ten seconds later startBreathing restores noise of 0.1 on both axes.
 * Holding H also zeroes the noise, but it does not stop the refill.
 */
using UnityEngine;

public class breathHandler : MonoBehaviour {
    UISprite breathbar;
    bool breathing;
    FPSController controller;
	// Use this for initialization
	void Start () {
        breathing = true;
        controller = GameObject.FindGameObjectWithTag(Constants.Player).GetComponent<FPSController>();
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.H))
        {
            controller.noiseX = 0;
            controller.noiseY = 0;
        }
        if (breathing)
        {
            if (GetComponent<UISprite>().fillAmount < 1)
            {
                // At 0.2 per second, an empty fill needs about five seconds to reach 1.
                GetComponent<UISprite>().fillAmount += 0.2f * Time.deltaTime;
                GetComponent<UIButton>().isEnabled = false;
            }
            else
            {
                GetComponent<UIButton>().isEnabled = true;
            }
        }
	}
    void OnClick()
    {
        // With breathing false, Update skips the refill branch, so nothing re-enables the button
        // until startBreathing runs.
        breathing = false;
        Invoke("startBreathing", 10f);
        GetComponent<UIButton>().isEnabled = false;
        GetComponent<Animator>().speed = 0;
        controller.noiseX = 0;
        controller.noiseY = 0;
        
        
        
    }
    void startBreathing()
    {
        breathing = true;
        controller.noiseX = 0.1f;
        controller.noiseY = 0.1f;
        GetComponent<Animator>().speed = 1;
        
        

    }
}
