/*
 * Lays out the battle board. Members are cloned from a hidden template under either the rival root
 * or the team root, at positions the caller gives, and each is stored in items by role id. SetPage
 * shows one root at a time and resets the shared challenge and status markers through Recover.
 * SetChallenge and SetMemberStatus later move those markers onto a member's world position.
 * Because of this, a member must be added before either marker can point at it, and an unknown
 * role id throws from the dictionary lookup.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The guild battle board: the rival members (page 0) and the own members (page 1), placed at
/// their map positions; a member's button tag is its role id.
/// </summary>
public class GuildBattle : MonoBehaviour
{
    public static GuildBattle Instance = null;

    public UILabel Label_Challenge;
    public UILabel Label_Countdonw;
    public GameObject copyItem;
    public Transform rivalTra;
    public Transform teamTra;
    public UILabel[] teamInfo = new UILabel[4];		//name, score, challenges, members
    public UILabel[] rivalInfo = new UILabel[4];
    public GuildBattleChallenge challenge;
    public GuildBattleStatus status;

    private int page = 0;
    /// <summary>
    /// Keyed by role id. Adding the same id again replaces the stored object for that id.
    /// </summary>
    private Dictionary<long, GameObject> items = new Dictionary<long, GameObject>();

    void Awake()
    {
        Instance = this;
        copyItem.transform.localScale = Vector3.zero;
        // Starts on page 0, so only the rival members are shown at first.
        SetPage(0);
    }

    public void AddItem(bool isRival, long roleId, string name, string icon, string level, int star, Vector3 position)
    {
        GameObject obj = Instantiate(copyItem) as GameObject;
        obj.transform.parent = isRival ? rivalTra : teamTra;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = position;
        obj.GetComponentInChildren<NGUIButtonEvent>().Tag = roleId.ToString();
        obj.transform.FindChild("Name").GetComponent<UILabel>().text = name;
        obj.transform.FindChild("Level").GetComponent<UILabel>().text = level;
        obj.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = icon;
        obj.transform.FindChild("Star").GetComponent<UILabel>().text = star.ToString();
        items[roleId] = obj;
    }

    public void SetTeamInfo(string name, int score, int challengeNumber, int allMember)
    {
        SetInfo(teamInfo, name, score, challengeNumber, allMember);
    }

    public void SetRivalInfo(string name, int score, int challengeNumber, int allMember)
    {
        SetInfo(rivalInfo, name, score, challengeNumber, allMember);
    }

    /// <summary>
    /// Both arrays must hold at least four labels, filled in the order given by the comment on
    /// teamInfo.
    /// </summary>
    private void SetInfo(UILabel[] info, string name, int score, int challengeNumber, int allMember)
    {
        info[0].text = name;
        info[1].text = score.ToString();
        info[2].text = challengeNumber.ToString();
        info[3].text = allMember.ToString();
    }

    public int GetPage()
    {
        return page;
    }

    public void SetPage(int index)
    {
        page = index;
        // Any index other than 0 or 1 hides both roots.
        rivalTra.gameObject.SetActive(index == 0);
        teamTra.gameObject.SetActive(index == 1);
        // Both markers go through Recover on every page change, including the first one made from
        // Awake.
        challenge.Recover();
        status.Recover();
    }

    public void SetChallenge(long roleId)
    {
        // Scale one makes the marker visible. The world position is copied, so the marker lands on
        // the member whatever the marker's own parent is.
        challenge.transform.localScale = Vector3.one;
        challenge.transform.position = items[roleId].transform.position;
    }

    public void SetMemberStatus(long roleId, string name, string score, string progress)
    {
        status.transform.localScale = Vector3.one;
        // Same placement as SetChallenge; the three labels are then filled with the text exactly
        // as given.
        status.transform.position = items[roleId].transform.position;
        status.NameLab.text = name;
        status.ScoreLab.text = score;
        status.ProgressLab.text = progress;
    }
}
