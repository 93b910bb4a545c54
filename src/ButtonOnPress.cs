/*
 * Turns touch buttons into driving input. NGUI sends OnPress on both press and release, and the
 * GameObject's name picks which control it drives. Throttle and brake share the "up" PlayerPrefs
 * float (1, -1, 0), and steering uses "set" (-1, 1, 0). The handbrake instead sets a static flag
 * on CarControllerV2 directly, so the car code reads these values rather than the buttons.
 */
using UnityEngine;

public class ButtonOnPress : MonoBehaviour {

    public GameObject[] lightArr;
    int h;
    int first;
    // Use this for initialization
    void Start () {
        h = 0;
    }
	//give effect  press on button
    void OnPress(bool isPressed)
    {
        // Names must match exactly and are case-sensitive; a button with any other name does
        // nothing here.
        switch (gameObject.name)
        {
            case "acci":
                 if (isPressed)
                    {
                        PlayerPrefs.SetFloat("up", 1);
                    }
                    else 
                    {
                        // Releasing either pedal writes 0 to "up", so letting go of one also
                        // clears whatever the other set while it was held.
                        PlayerPrefs.SetFloat("up", 0);
                     
                    }
                 break;
            case "handbrk":
                if (isPressed)
                {
                    CarControllerV2.andHandBrake = true;
                }
                else
                {
                    CarControllerV2.andHandBrake = false;
                }
                break;
            case "brk":
                if (isPressed)
                {
                    PlayerPrefs.SetFloat("up", -1);
                }
                else
                {
                    PlayerPrefs.SetFloat("up", 0);
                }
                break;
            //turn car to left
            case "left":
                if (isPressed)
                {
                    PlayerPrefs.SetFloat("set", -1);
                }
                else
                {
                    PlayerPrefs.SetFloat("set", 0);
                }
                break;
            //turn car to right
            case "right":
                if (isPressed)
                {
                    Debug.Log("cxvc");
                    PlayerPrefs.SetFloat("set", 1);
                }
                else
                {
                    PlayerPrefs.SetFloat("set", 0);
                }
                break;
        }

    }
		   
		   

}
