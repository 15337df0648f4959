using UnityEngine;

public class ContentItem : MonoBehaviour
{
    public int id;

    public UISprite bg;

    public DynamicTexture icon;

    public UILabel count;

    public int ItemID;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Forwards drags to the mail list so dragging over an item scrolls the list.
    /// </summary>
    private void OnDrag(Vector2 delta)
    {
        MailContent.Instance.mailObjsController.OnDrag(delta);
    }
}
