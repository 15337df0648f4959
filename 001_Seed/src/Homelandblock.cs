using UnityEngine;

/// <summary>
/// Passes drags on this object to the scroll view so it still scrolls.
/// </summary>
public class Homelandblock : MonoBehaviour {

	//panel ctrl
	public UIScrollView panelCtl;
	
	// Use this for initialization
	void Awake ()
    {

	}
	
	void Start ()
    {
	
	}

    void OnDrag(Vector2 delta)
    {
        panelCtl.Drag();
    }
}
