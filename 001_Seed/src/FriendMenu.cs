/*
 * Holds the friend popup's widgets and a static Instance, and SetPos moves the popup to a world
 * point with z zeroed in both world and local space.
 */
using UnityEngine;

public class FriendMenu : MonoBehaviour
{
    public UILabel label1;
    public UISprite bg1;
    public NGUIButtonEvent button1;
    public NGUIButtonEvent button2;

    public Transform Trans;

    public static FriendMenu Instance = null;

    void Awake()
    {
        Instance = this;
    }

    public void SetPos(Vector3 pos)
    {
        Trans.position = new Vector3(pos.x, pos.y,0);
        Trans.localPosition = new Vector3(Trans.localPosition.x,Trans.localPosition.y,0);
    }
}
