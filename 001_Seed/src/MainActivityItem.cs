using UnityEngine;

/// <summary>
/// Activity list entry that forwards drags to the activity panel so swiping on an entry still
/// scrolls.
/// </summary>
public class MainActivityItem : MonoBehaviour
{
    public long itemid;

    public UILabel desc1;
    public UILabel desc2;

    public int id;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    //拖动
    public void OnDrag(Vector2 delta)
    {
        ActivityMainUI.instance.uiPanelController.OnDrag(delta);
    }
}
