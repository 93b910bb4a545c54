/*
 * Runs the car-selection screen. The arrow buttons step colCount between 0 and 1 and slide the
 * container to that car. Play stores the choice in the "car" PlayerPrefs int and loads the loading
 * scene, and back returns to the menu. All four buttons share one click handler that branches on
 * the clicked object's name.
 */
using UnityEngine;

public class ChooseCar : MonoBehaviour {
    public GameObject left,
        right,
        container,
        play,
        back;
    int colCount;

	// Use this for initialization
	void Start () {
        UIEventListener.Get(left).onClick += OnBtnClick;
        UIEventListener.Get(right).onClick += OnBtnClick;
        UIEventListener.Get(play).onClick += OnBtnClick;
        UIEventListener.Get(back).onClick += OnBtnClick;
        //DefaultSet
        PlayerPrefs.SetInt("car", 1);
        left.SetActive(false);
	}

    void OnBtnClick(GameObject obj)
    {
        Debug.Log(obj.gameObject.name);
        switch (obj.gameObject.name)
        {
            //move to left
            case "left":
                // Each arrow works only from the other end of the two-car range and then swaps
                // which arrow is visible.
                if (colCount > 0)
                {
                    colCount--;
                    movecointainer();
                    right.SetActive(true);
                    left.SetActive(false);
                }
                break;
            //move to right
            case "right":
                if (colCount < 1)
                {
                    colCount++;
                    movecointainer();
                    right.SetActive(false);
                    left.SetActive(true);
                }
                break;
            //go to next scene
            case "Play":
                ChooseCarValue();
                Application.LoadLevel("loading");
                break;
            //go to previous scene
            case "back":
                Application.LoadLevel("menu");
                break;
        }
    }
    void ChooseCarValue() {
        if (colCount == 0) {
            PlayerPrefs.SetInt("car", 1);
            Debug.Log("choosen ferrociari");
        }
        else if (colCount == 1)
        {
            PlayerPrefs.SetInt("car", 2);
            Debug.Log("choosen houdu_gt");
        }
    }
    void movecointainer()
    {
        Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms();
        // Each index shifts the container 4.11 units left: index 1 goes to x = -4.11, and index 0
        // returns to x = 0.
        parms.Prop("localPosition", new Vector3(-4.11f * colCount, 0));
        parms.Ease(Holoville.HOTween.EaseType.EaseInExpo);
        Holoville.HOTween.HOTween.To(container.transform, 0.1F, parms);
    }
}
