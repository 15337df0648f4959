using UnityEngine;

/// <summary>
/// The world boss activity's description.
/// </summary>
public class WorldBossActivity : MonoBehaviour
{
    public static WorldBossActivity Instance = null;

    public UILabel desc;

    void Awake()
    {
        Instance = this;
    }

    public void SetDesc(string text)
    {
        desc.text = text;
    }
}
