/*
 * Drives the raffle screen through three separate parts. The first is the fixed array of nine
 * RaffleCard slots, addressed by 0-based position. The second is the reward clones, keyed by their
 * index, and the third is the news lines, held in a list. The last cost passed to setCostInfo is
 * kept so that showAllCostInfo can copy it onto every card later.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The card raffle: nine cards (a card's button tag is its 1-based position), the rewards still
/// to win (tagged with their index), the news and the costs.
/// </summary>
public class Raffle : MonoBehaviour
{
    public static Raffle Instance = null;

    public RaffleCard[] Cards = new RaffleCard[9];
    public bool isMoving = false;
    public GameObject startButton;
    public UILabel freeTime;
    public UILabel costLab;
    public GameObject copyReward;
    public Vector3 rewardOffset = new Vector3(90, 0, 0);
    public GameObject copyNews;
    public Vector3 newsOffset = new Vector3(0, -30, 0);

    /// <summary>
    /// Written only by setCostInfo and read by showAllCostInfo.
    /// </summary>
    private int cost = 0;
    private Dictionary<int, GameObject> rewards = new Dictionary<int, GameObject>();
    private List<GameObject> news = new List<GameObject>();

    void Awake()
    {
        Instance = this;
        copyReward.transform.localScale = Vector3.zero;
        copyNews.transform.localScale = Vector3.zero;
    }

    public void addCard(string icon, string name, string num, int index, int position)
    {
        Cards[position].SetCard(icon, name, num, index);
    }

    public void showCardPositive(int position)
    {
        Cards[position].Show(true);
    }

    public void showCardBack(int position)
    {
        Cards[position].Show(false);
    }

    /// <summary>
    /// Sets the card's content before turning it face up, so the face shows the new reward.
    /// </summary>
    public void openCard(string icon, string name, string num, int index, int position)
    {
        addCard(icon, name, num, index, position);
        showCardPositive(position);
    }

    public void closeAllCard()
    {
        foreach (RaffleCard card in Cards)
        {
            card.Show(false);
        }
    }

    /// <summary>
    /// Turns every card face down and destroys all reward clones; news lines are left for
    /// clearNews.
    /// </summary>
    public void resetAllCard()
    {
        closeAllCard();
        foreach (GameObject reward in rewards.Values)
        {
            Destroy(reward);
        }
        rewards.Clear();
    }

    /// <summary>
    /// Scans all nine cards and counts those with isPositive set, so the result ranges from 0 to 9.
    /// </summary>
    public int getPositiveCardsCount()
    {
        int count = 0;
        foreach (RaffleCard card in Cards)
        {
            if (card.isPositive)
            {
                count++;
            }
        }
        return count;
    }

    public void showStartButton(bool show)
    {
        startButton.SetActive(show);
    }

    public void setFreeTime(string time)
    {
        freeTime.text = time;
    }

    public void setCostInfo(int cost)
    {
        this.cost = cost;
        costLab.text = cost.ToString();
    }

    /// <summary>
    /// Every card still face down shows what opening it costs.
    /// </summary>
    public void showAllCostInfo()
    {
        // The text is written to every card's costLab whichever side the card is on.
        foreach (RaffleCard card in Cards)
        {
            card.costLab.text = cost.ToString();
        }
    }

    public void addReward(string icon, string name, string num, int index)
    {
        GameObject obj = Instantiate(copyReward) as GameObject;
        obj.transform.parent = copyReward.transform.parent;
        obj.transform.localScale = Vector3.one;
        // Reward n (n being the number of rewards held) sits rewardOffset*n from the template, so
        // with the default offset the third reward is 180 units to the right.
        obj.transform.localPosition = copyReward.transform.localPosition + rewardOffset * rewards.Count;
        // The tag carries the reward index back to the button handler; it is the same key that
        // removeReward takes.
        obj.GetComponentInChildren<NGUIButtonEvent>().Tag = index.ToString();
        obj.GetComponentInChildren<DynamicTexture>().SetTexture(icon);
        obj.transform.FindChild("Name").GetComponent<UILabel>().text = name;
        obj.transform.FindChild("Num").GetComponent<UILabel>().text = num;
        rewards[index] = obj;
    }

    public void removeReward(int index)
    {
        // Throws KeyNotFoundException for an index that is not held.
        Destroy(rewards[index]);
        rewards.Remove(index);
    }

    public void addNews(string text)
    {
        GameObject obj = Instantiate(copyNews) as GameObject;
        obj.transform.parent = copyNews.transform.parent;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = copyNews.transform.localPosition + newsOffset * news.Count;
        obj.GetComponentInChildren<UILabel>().text = text;
        news.Add(obj);
    }

    public void clearNews()
    {
        for (int i = 0; i < news.Count; i++)
        {
            Destroy(news[i]);
        }
        news.Clear();
    }
}
