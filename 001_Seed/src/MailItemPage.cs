using UnityEngine;

/// <summary>
/// One page of slots; IsDrag blocks swipe input while the page is tweening.
/// </summary>
public class MailItemPage : MonoBehaviour
{

    private bool isDrag;
    private int pageID = -1;			//页ID

    public int PageID
    {
        get { return pageID; }
        set { pageID = value; }
    }

    public bool IsDrag
    {
        get { return isDrag; }
        set { isDrag = value; }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Called by iTween through the oncomplete message when this page's slide ends.
    /// </summary>
    public void OnMoveComplete()
    {
        IsDrag = false;
    }
}
