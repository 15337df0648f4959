/*
 * Turns drag and release on a task list entry into calls on TasksControl: drags are forwarded, and
 * a release that ends no drag reports ItemID, throttled by a shared 0.3 second click time.
 */
using UnityEngine;

public class TaskItem : MonoBehaviour 
{
    public UILabel Name;
    public UISprite SelBg;

    public int ItemID = -1;
    public TasksControl taskControl;

    bool isDrag = false;

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    void OnDrag(Vector2 delta)
    {
        isDrag = true;
        taskControl.OnDrag(delta);
    }

    void OnPress(bool pressed)
    {
        // A release that ends a drag only resets the flag, so scrolling never selects.
        if (isDrag)
        {
            isDrag = false;
            return;
        }

        if (pressed)
        {
            return;
        }

        if (NGUICommonTools.sNextClickTime >= Time.realtimeSinceStartup)
            return;

        taskControl.OnPress(pressed, ItemID);
        NGUICommonTools.sNextClickTime = Time.realtimeSinceStartup + 0.3f;
    }
}
