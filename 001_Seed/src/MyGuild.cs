using UnityEngine;

/// <summary>
/// The own guild's window with its five tabs (hall 1, build 2, manage 3, activity 4, rank 5).
/// </summary>
public class MyGuild : MonoBehaviour
{
    public static MyGuild Instance = null;

    public NGUIButtonEvent tipEvent;
    public MyGuildTag[] tag = new MyGuildTag[5];

    void Awake()
    {
        Instance = this;
    }

    public void SetTag(int tagId)
    {
        for (int i = 0; i < tag.Length; i++)
        {
            tag[i].IsActive(tagId);
        }
    }
}
