using UnityEngine;

/// <summary>
/// The countdown to the online guild battle.
/// </summary>
public class GuildOnlineCountdown : MonoBehaviour
{
    public static GuildOnlineCountdown Instance = null;

    public UILabel Label_Title;
    public UILabel Label_Info;
    public Transform Trans_Countdown;
    public UILabel Label_Countdown;
    public UISprite Sprite_Countdown;
    public NGUIButtonEvent Button_Ensure;

    void Awake()
    {
        Instance = this;
    }
}
