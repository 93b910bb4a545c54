/*
 * Shows the loading object for one second, then swaps it for otherUI; when the "loadingF" flag is
 * 1 it clears the flag and swaps at once.
 */
using UnityEngine;

public class DestroyLoading : MonoBehaviour {

    public GameObject otherUI;
	// Use this for initialization
	void Start () {
        if (PlayerPrefs.GetInt("loadingF") == 1)
        {
            PlayerPrefs.SetInt("loadingF", 0);
            gameObject.SetActive(false);
            otherUI.SetActive(true);
        }
        else {
            Invoke("HideLoading", 1.0f);
        }
	}
    void HideLoading()
    {
        otherUI.SetActive(true);
        gameObject.SetActive(false);
    }
	// Update is called once per frame
	void Update () {
	
	}
}
