using UnityEngine;

/// <summary>
/// This can be used to pass events to the specified game objects.
/// </summary>
[AddComponentMenu("NGUI/miscellaneous/EventSender")]
public class NGUIEventSender : MonoBehaviour {

    public string OnPressEvent = string.Empty;
    public string OnClickEvent = string.Empty;
    public string OnSelectEvent = string.Empty;
    public string OnDragEvent = string.Empty;
    public string OnDropEvent = string.Empty;
    public string OnInputEvent = string.Empty;

    /// <summary>
    /// Press and unpress.
    /// </summary>
    void OnPress(bool isDown) 
    {
        Debug.Log(System.String.Concat("press: ", isDown));
    }

    /// <summary>
    /// User clicked the object.
    /// </summary>

    void OnClick()
    { 
        Debug.Log("click");
    }
    
    /// <summary>
    /// Propagated by the parent panel to sub-widgets of a scroll view.
    /// </summary>
    void OnSelect(bool selected) 
    {
        Debug.Log(System.String.Concat("OnSelect: ", selected));
    }

    /// <summary>
    /// Called by UIDragObject as it's dragging this object.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        Debug.Log(System.String.Concat("OnDrag: ", delta));
    }

    /// <summary>
    /// Object dropped on top of the current one.
    /// </summary>
    void OnDrop(GameObject drag)
    {
        Debug.Log("OnDrop: ");
    }

    /// <summary>
    /// Text input updated.
    /// </summary>
    void OnInput(string text)
    {
    }

}
