/*
 * Exposes setters that fill the chaos fight entry screen: plain labels, the match/cancel toggle,
 * the player's own rank row, and two scroll lists built from hidden templates. Both lists go
 * through AddItem, which clones a template under its ScrollViewController and registers the clone
 * there.
 */
using UnityEngine;

/// <summary>
/// Entering the chaos fight: the ranking with the player's own row, the fight log, the rewards,
/// the match button (or cancel while matching) and the times.
/// </summary>
public class MultiFightEnter : MonoBehaviour
{
    public static MultiFightEnter Instance = null;

    public UILabel activityRemainTime;
    public UILabel matchTimeLabel;
    public GameObject matchButton;
    public GameObject cancelButton;
    public UILabel roleDiamond;
    public UILabel rewardScore;
    public UILabel rewardFight;
    public UILabel[] myRank = new UILabel[4];		//rank, name, score, kills
    public ScrollViewController rankController;
    public GameObject copyRankItem;
    public ScrollViewController newsController;
    public GameObject copyNewsItem;

    void Awake()
    {
        Instance = this;
        // The templates are deactivated so they never show; their clones start inactive too, and
        // AddItem switches them on.
        copyRankItem.SetActive(false);
        copyNewsItem.SetActive(false);
    }

    public void setActivityRemainTime(string time)
    {
        activityRemainTime.text = time;
    }

    public void setMatchTime(string time)
    {
        matchTimeLabel.text = time;
    }

    public void setButtonMatch(bool canMatch)
    {
        // Exactly one of the two buttons is active at a time: match when canMatch is true, cancel
        // otherwise.
        matchButton.SetActive(canMatch);
        cancelButton.SetActive(!canMatch);
    }

    public void setRoleDiamond(long diamond)
    {
        roleDiamond.text = diamond.ToString();
    }

    public void setRewardScore(int score)
    {
        rewardScore.text = score.ToString();
    }

    public void setRewardFight(int fight)
    {
        rewardFight.text = fight.ToString();
    }

    public void SetMyRank(int rank, string name, long score, long kills)
    {
        myRank[0].text = rank.ToString();
        myRank[1].text = name;
        myRank[2].text = score.ToString();
        myRank[3].text = kills.ToString();
    }

    /// <summary>
    /// isMine marks the player's own row.
    /// </summary>
    public void addRankItem(long rank, string name, long score, long kills, bool isMine = false)
    {
        // Children are found by name, so the template needs Rank, Name, Score, Kills and Mine
        // children; if one is missing, FindChild returns null and the next access throws.
        Transform item = AddItem(copyRankItem, rankController);
        item.FindChild("Rank").GetComponent<UILabel>().text = rank.ToString();
        item.FindChild("Name").GetComponent<UILabel>().text = name;
        item.FindChild("Score").GetComponent<UILabel>().text = score.ToString();
        item.FindChild("Kills").GetComponent<UILabel>().text = kills.ToString();
        item.FindChild("Mine").gameObject.SetActive(isMine);
    }

    public void addNewsItem(string text)
    {
        AddItem(copyNewsItem, newsController).GetComponentInChildren<UILabel>().text = text;
    }

    private Transform AddItem(GameObject copy, ScrollViewController controller)
    {
        GameObject obj = Instantiate(copy) as GameObject;
        obj.transform.parent = controller.transform;
        obj.transform.localScale = Vector3.one;
        // Needed because Instantiate copies the inactive state that Awake gave the template.
        obj.SetActive(true);
        controller.addItem(obj.transform);
        return obj.transform;
    }
}
