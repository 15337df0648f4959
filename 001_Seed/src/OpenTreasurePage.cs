/*
 * Holds the state of one treasure page. The controller sets PageID when it clones the page and
 * sets IsDrag while a slide runs. iTween's completion messages clear IsDrag, and
 * OnMoveCompleteHide also deactivates a page that slid out of view.
 */
using UnityEngine;

public class OpenTreasurePage : MonoBehaviour
{
    private bool isDrag = false;

    private int pageID = -1;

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
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void OnMoveComplete()
    {
        IsDrag = false;
    }
    public void OnMoveCompleteHide()
    {
        IsDrag = false;
        this.gameObject.SetActive(false);
    }


}
