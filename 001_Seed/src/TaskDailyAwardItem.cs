using UnityEngine;

public class TaskDailyAwardItem : MonoBehaviour
{
    public DynamicTexture TaskIcon;
    public UISprite TaskIconBg;
    public UILabel TaskNum;

    public UIPanelController PanelController;

    /// <summary>
    /// Drags that start on a slot are passed to the panel controller.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        PanelController.OnDrag(delta);
    }

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
}
