using UnityEngine;

/// <summary>
/// The room list screen's money labels.
/// </summary>
public class RoomList : MonoBehaviour
{
    public static RoomList Instance = null;

    public UILabel Coin;
    public UILabel Diamind;

    void Awake()
    {
        Instance = this;
    }
}
