using UnityEngine;

/// <summary>
/// Holds the overhead templates and the player popup; ActorBloodFrame copies them out and then
/// removes this component.
/// </summary>
public class ActorBlood : MonoBehaviour
{
    public static ActorBlood Instance = null;

    public GameObject CopyItem;
    public GameObject NameItem;
    public GameObject VipItem;
    public GameObject MapGuide;
    public Transform MapGuide_Arrow;
    public GameObject Navigate;
    public ChatBubble chatBubbleOriginalCopy;

    public Transform Inforamtion;
    public GameObject Information_Cancel;
    public GameObject Information_Check;
    public GameObject[] Information_Details = new GameObject[4];
    public bool Information_Running = false;

    void Awake()
    {
        Instance = this;
    }
}
