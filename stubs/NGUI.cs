// Stand-in for NGUI, an asset-store UI package for Unity that is not on NuGet. It holds only the
// members that the scripts in src/ and the example host call, written from those callers; it draws
// nothing and takes no touches: the example host sends OnPress and OnClick itself.
using System;
using UnityEngine;

/// <summary>
/// A line of text on screen.
/// </summary>
public class UILabel : MonoBehaviour
{
    public string text { get; set; }
}

/// <summary>
/// A bar whose value is held within 0..1.
/// </summary>
public class UISlider : MonoBehaviour
{
    float mValue;

    public float value
    {
        get { return mValue; }
        set { mValue = Math.Clamp(value, 0f, 1f); }
    }
}

/// <summary>
/// Raises onClick with its object when the object is sent OnClick.
/// </summary>
public class UIEventListener : MonoBehaviour
{
    public Action<GameObject> onClick;

    void OnClick()
    {
        if (onClick != null)
            onClick(gameObject);
    }

    /// <summary>
    /// The listener on go, added there if it has none yet.
    /// </summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
            listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}
