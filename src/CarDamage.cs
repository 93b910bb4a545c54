/*
 * Adds 10 to the shared PlayerTimer damage score and 0.1 to a damage bar on each collision with an
 * object tagged "Boundary" or "AICar", so the 0–100 score and the 0–1 bar move in step.
 */
using UnityEngine;

public class CarDamage : MonoBehaviour {
    public GameObject _damageBar;
    UISlider _damage;
	// Use this for initialization
	void Start () {
        _damage = _damageBar.GetComponent<UISlider>();
	}
	
    void OnCollisionEnter(Collision _collision)
    {
        if (_collision.gameObject.tag == "Boundary")
        {
            if (PlayerTimer._damage <= 100)
            {
                PlayerTimer._damage += 10;
                ChangeSliderValue();
            }
        }
        else if (_collision.gameObject.tag == "AICar")
        {
            if (PlayerTimer._damage <= 100)
            {
                PlayerTimer._damage += 10;
                ChangeSliderValue();
            }
        }
    }
    void ChangeSliderValue()
    {
        // Without a UISlider on _damageBar the error is logged and the bar stays put, while the
        // score above has already risen.
        if (_damage == null)
        {
            Debug.LogError("Progress Object missing UISlider");
            return;
        }

        if (_damage.value <= 1)
        {
            _damage.value += 0.1f;
        }
     
        return;
    }
}
