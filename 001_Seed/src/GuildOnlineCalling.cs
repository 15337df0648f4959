using UnityEngine;

/// <summary>
/// The call to the online guild battle with its countdown.
/// </summary>
public class GuildOnlineCalling : MonoBehaviour
{
    public static GuildOnlineCalling Instance = null;

    public UILabel Label_Notice;
    public UILabel Label_Countdown;
    public UISprite Sprite_Countdown;

    void Awake()
    {
        Instance = this;
    }
}
