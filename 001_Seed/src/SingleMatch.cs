using UnityEngine;

/// <summary>
/// Matching for a single PVP fight: the league now and next with the progress between them, and
/// the time matched so far.
/// </summary>
public class SingleMatch : MonoBehaviour
{
    public static SingleMatch Instance = null;

    public UILabel MatchTitle;
    public UILabel MatchTime;
    public UILabel LeagueLevel;
    public UILabel LeagueScore;
    public UISprite LeagueProcess;
    public Transform League1;
    public Transform League2;

    void Awake()
    {
        Instance = this;
    }
}
