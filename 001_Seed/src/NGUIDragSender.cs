/*
 * Lets the user drag a copy of dragItem onto NGUIDragReceiver targets. A press whose first drag
 * has a vertical step of at least 3 clones dragItem under BornTransform with its sprites at depth
 * 10; any other first drag goes to uiPanelController and locks the press into scrolling. Each
 * frame Update pins the copy to the pointer and, within 0.05 world units of a receiver, calls
 * Receive and destroys the copy. Releasing destroys any copy and resets both flags.
 */
using UnityEngine;

public class NGUIDragSender : MonoBehaviour {

	public GameObject dragItem;
	public UICamera uiCamera;
    public UIPanelController uiPanelController;
    public Transform BornTransform;

    public string tag = string.Empty;

	private GameObject moveItem;
	private bool isMoving = false;
	private bool isDraging = false;

	public NGUIDragReceiver[] receivers = new NGUIDragReceiver[1];
	// Use this for initialization


	void Start () {	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (moveItem != null)
		{
            // Reads touch 0 when a touch is active; otherwise follows the mouse position.
            Vector3 pos = Input.touchCount > 0 ? new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, 0) : Input.mousePosition;
            pos = uiCamera.camera.ScreenToWorldPoint(pos);
            // Keeps the copy at the original's depth, so only x and y follow the pointer.
            pos.z = dragItem.transform.position.z;
            moveItem.transform.position = pos;

			foreach (NGUIDragReceiver receiver in receivers)
			{
                if (receiver == null)
                    continue;

                Vector3 dis = receiver.transform.position - moveItem.transform.position;
				double dis2 = System.Math.Sqrt( dis.x * dis.x + dis.y * dis.y);
				if( dis2 < 0.05f)
				{
                    receiver.Receive(this) ;
                    // A destroyed object compares equal to null in Unity, so Update stops moving
                    // it next frame; isDraging stays set until release, so no second copy is made
                    // in the same press.
                    Destroy(moveItem.gameObject);
                }
            }
		}	
	}
	
	void OnPress( bool isDown )
	{
        if (isDown)
        { 
		}
		else
		{
            if (moveItem != null)
                Destroy(moveItem.gameObject);
            isMoving = false;
            isDraging = false;
		}
	}
	
	void OnDrag( Vector2 delta )
	{
        if( !isDraging && !isMoving && System.Math.Abs(delta.y) >= 3)
        {
		    if (moveItem == null && dragItem != null)
		    {
			    moveItem = (GameObject)GameObject.Instantiate(dragItem);
                moveItem.transform.parent = BornTransform;
                moveItem.transform.localScale = new Vector3(1f, 1f, 1f); 
                moveItem.transform.position = dragItem.transform.position;
               
                UISprite[] uispritelist = moveItem.GetComponentsInChildren<UISprite>();
                foreach (UISprite temp in uispritelist)
                {
                    temp.depth = 10;
                }
                isDraging = true;
			}
		}
        else if (!isDraging && moveItem == null && uiPanelController != null)
        {
            uiPanelController.OnDrag(delta);
            isMoving = true;
        }
	}
}
