using UnityEngine;

/// <summary>
/// An arrow button that scrolls a panel by a fixed drag offset on each click.
/// </summary>
public class UIPanelArrowController : MonoBehaviour {
    public UIPanelController uipanel;
    public Vector2 delta = new Vector2(0, 0);

    // Use this for initialization
    void Start () {

    }
	
    // Update is called once per frame
    void Update () {

    }

    void OnClick() {

        Debug.Log("---------->");
        // Reuses the panel's drag handling, so delta is in the same units as a drag.
        uipanel.OnDrag(delta);
    }
}
