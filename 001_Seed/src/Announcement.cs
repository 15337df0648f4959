using UnityEngine;

/// <summary>
/// The announcement page; widget marks the area the web view is laid over.
/// </summary>
public class Announcement : MonoBehaviour
{
    public static Announcement Instance = null;

    public GameObject WebObj;
    public UIWidget widget;

    void Awake()
    {
        Instance = this;
    }
}
