/*
 * Drives a pet culture screen: a scrolling grid of pet cards, a row of cost-card slots, two
 * progress bars, level and stat labels, and a short-lived "+N" label. Grid cards are named with
 * their index plus a fixed offset, so sorting by name gives index order. The sort feeds the
 * scroll-recycling helpers, which callers use in sequence: check whether a row has left the view,
 * fetch that row, reposition its transforms at the other end, then drop the row from the list. A
 * separate list of chosen card infos fills the cost slots and decides which grid cards get
 * destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetCultureControl : MonoBehaviour 
{
    public UISprite originalProgressBar;
	public UISprite currentProgressBar;
    public GameObject maxCultureObj;
    public GameObject CanCulture;
    public GameObject cardBag;
	public UILabel LevelPercentNumLab;
	public UILabel LevelAddLab;
    public UILabel currentLevel;
    public UILabel nextLevel;    
    public UILabel costNum;
	public UILabel petCombat;
	public UILabel[] propLab;
	public UILabel[] propAddLab;
	public UISprite[] propAddArrow;
	/// <summary>
	/// Last value shown per stat index, so the next SetProp can pass both old and new values to the
	/// label.
	/// </summary>
	public Dictionary<int,int> propDic = new Dictionary<int, int>();
    public UIPanel cardPanel;
    public UIGrid cardGrid;
    public GameObject arrowEffect;
	/// <summary>
	/// Fixed slots for the cards chosen for culture; updateCards fills them in order from
	/// cardInfos.
	/// </summary>
	public List<PetCardItem> costCards = new List<PetCardItem>();
    public PetCardItem cardItem;
    public UILabel cardCount;
    /// <summary>
    /// Only grid cards created with an icon; empty placeholder cells are parented to the grid but
    /// never listed here.
    /// </summary>
    public List<PetCardItem> cards = new List<PetCardItem>();
    /// <summary>
    /// Offset added to every card index before it becomes the object name, so all names have the
    /// same digit count and string order matches numeric order: index 5 becomes "10005" and 12
    /// becomes "10012", which sort correctly, while "5" and "12" would not.
    /// </summary>
    private int length = 10000;
    /// <summary>
    /// Infos of the currently chosen cards; their ids double as positions in cards when
    /// deleteCardObjs runs.
    /// </summary>
    private List<petCardInfo> cardInfos = new List<petCardInfo>();
    /// <summary>
    /// Seconds left before the "+N" label hides; zero or less means it is idle.
    /// </summary>
    private float addLabShowTime = 0.0f;
    private PercentToVal originalPercent;
    private PercentToVal currentPercent;
    public Transform noCard;

    void Start() 
    {
		// The progress setters also fetch these lazily, since they may be called before Start
		// runs.
		if( null == originalPercent )
			originalPercent = originalProgressBar.transform.GetComponent<PercentToVal> ();
		if( null == currentPercent )
			currentPercent = currentProgressBar.transform.GetComponent<PercentToVal> ();
    }

    void Update()
    {
        // The "no card" hint is hidden by zero scale whenever at least one card exists.
        if (cards.Count > 0)
            noCard.localScale = Vector3.zero;
        else
            noCard.localScale = Vector3.one;
        // The scroll-down arrow is considered only past 20 children, and shows while the last card
        // by name sits more than five cell heights below the panel origin.
        if (cardGrid.transform.childCount > 20)
        {
            List<Transform> list = getAllChildren(true);
            if (list.Count > 0)
                arrowEffect.SetActive((list[list.Count - 1].localPosition.y + cardPanel.transform.localPosition.y) < -5 * cardGrid.cellHeight);
        }
        else
        {
            arrowEffect.SetActive(false);
        }
        updateCultureAddLabel();
    }

    void OnDestroy()
    {
        propDic.Clear();
    }

    public void addCard(int index,string iconName,string bg)
    {
        // The object gets the offset name; createCard subtracts the offset again for the button
        // tag.
        Transform item = createCard(index + length, iconName, bg);
        item.parent = cardGrid.transform;
        item.localPosition = Vector3.zero;
        item.localScale = Vector3.one;
    }

    public void resetCardPosition()
    {
        cardGrid.repositionNow = true;
    }

    private Transform createCard(int index, string iconName, string bg)
    {
        GameObject card = Instantiate(cardItem.gameObject) as GameObject; 
        card.name = index.ToString();
        card.SetActive(true);
        PetCardItem item = card.GetComponent<PetCardItem>();
        item.setRarity(bg);
        item.setChoose(false);

        if (!string.IsNullOrEmpty(iconName))
        {
            item.setIcon(iconName);
            // The click tag carries the plain index without the offset.
            item.GetComponent<NGUIButtonEvent>().Tag = (index - length).ToString();
            cards.Add(item);
        }
        return card.transform;
    }

    public void chooseCard(int index, bool choose)
    {
        PetCardItem item = getTargetCardByIndex(index);
        if (item != null)
            item.setChoose(choose);
    }

    private PetCardItem getTargetCardByIndex(int index)
    {
        foreach (PetCardItem item in cards)
        {
            // Strips the name offset; a card whose name is not numeric makes int.Parse throw.
            int i = int.Parse(item.name) - length;
            if (i == index)
            {
                return item;
            }
        }
        return null;
    }

	public bool ifCardNeedRemoveFromHead() 
    {
        List<Transform> list = getAllChildren(true);
        int count = list.Count;
        if (count <= 0)
            return false;        
        // True once the first card by name has scrolled more than three cell heights above the
        // panel origin.
        if (list[0].localPosition.y + cardPanel.transform.localPosition.y > cardGrid.cellHeight * 3)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Returns the first maxPerLine cards in index order, i.e. the top row; cards must hold at
    /// least that many or indexing throws.
    /// </summary>
    public List<Transform> getCardNeedRemoveFromHead()
    {
        List<Transform> list = new List<Transform>();
        sortAllCard();
        for (int i = 0; i < cardGrid.maxPerLine; i++)
        {
            list.Add(cards[i].transform);
        }
        return list;
    }

    public void removeHeadCard()
    {
        sortAllCard();
        // Drops the top row from the list only; the objects stay alive for reuse.
        for (int i = 0; i < cardGrid.maxPerLine; i++)
        {
            cards.RemoveAt(0);
        }
    }

    /// <summary>
    /// Reassigns a recycled card to a new index and look; moveUp is not read here.
    /// </summary>
    public void resetCardInfo(Transform trans, int index, string iconName, string bg, bool choose, bool moveUp)
    {
        // The offset is added so the new name sorts among the others.
        index += length;
        trans.name = index.ToString();
        PetCardItem item = trans.GetComponent<PetCardItem>();
        item.setRarity(bg);
        item.setChoose(choose);
        if (!string.IsNullOrEmpty(iconName))
        {
            item.setIcon(iconName);
            item.GetComponent<NGUIButtonEvent>().Tag = (index-length).ToString();
        }
    }

    public void moveHeadCardToBottom(Transform trans)
    {
        sortAllCard();
        Transform bottomTransform = cards[cards.Count - 1].transform;
        Vector3 newPos;
        // One-based column of the bottom card, wrapped by maxPerLine; 0 means it is in the last
        // column. With 4 per line and cellWidth 100, x=300 gives (3+1)%4=0, so the new card goes
        // to x=0 one row down; x=100 gives 2, so it goes to x=200 on the same row.
        int mod = (Mathf.FloorToInt(bottomTransform.localPosition.x / cardGrid.cellWidth) + 1) % cardGrid.maxPerLine;
        if (mod == 0)
        {
            newPos = bottomTransform.localPosition + new Vector3(-(cardGrid.maxPerLine - 1) * cardGrid.cellWidth, -cardGrid.cellHeight, 0);
        }
        else 
        {
            newPos = bottomTransform.localPosition + new Vector3(cardGrid.cellWidth, 0, 0);
        }
        trans.localPosition = newPos;
    }

    public bool ifCardNeedRemoveFromBottom()
    {
        List<Transform> list = getAllChildren(true);
        int count = list.Count;
        if (count <= 0)
            return false;
        // True once the last card by name is more than seven cell heights below the panel origin.
        if (list[count - 1].localPosition.y + cardPanel.transform.localPosition.y < -cardGrid.cellHeight*7)
            return true;
        else
            return false;
    }

    public List<Transform> getCardNeedRemoveFromBottom()
    {
        List<Transform> list = new List<Transform>();
        sortAllCard();
        int count = cards.Count;
        if (count <= 0)
            return list;
        // Walks backward over the last maxPerLine cards, i.e. the bottom row.
        for (int i = count - 1; i >= count - cardGrid.maxPerLine; i--)
        {
            list.Add(cards[i].transform);
        }
        return list;
    }

    /// <summary>
    /// Assumes the list is still sorted from getCardNeedRemoveFromBottom; count is read once so
    /// exactly maxPerLine items are removed from the end.
    /// </summary>
    public void removeBottomCard()
    {
        int count = cards.Count;
        for (int i = count - 1; i >= count - cardGrid.maxPerLine; i--)
        {
            cards.RemoveAt(cards.Count-1);
        }
    }

    public void moveBottomCardToHead(Transform trans)
    {
        sortAllCard();
        Transform headTransform = cards[0].transform;
        Vector3 newPos;
        // A result of 1 means the head card is in the first column. With 4 per line and cellWidth
        // 100, head x=0 gives 1, so the new card goes to x=300 one row up; x=200 gives 3, so it
        // goes to x=100.
        int mod = (Mathf.FloorToInt(headTransform.localPosition.x / cardGrid.cellWidth) + 1) % cardGrid.maxPerLine;
        if (mod == 1)
        {
            newPos = headTransform.localPosition + new Vector3((cardGrid.maxPerLine - 1) * cardGrid.cellWidth, cardGrid.cellHeight, 0);
        }
        else
        {
            newPos = headTransform.localPosition + new Vector3(-cardGrid.cellWidth, 0, 0);
        }
        trans.localPosition = newPos;
    }

    public List<Transform> getAllChildren(bool sort)
    {
        List<Transform> trans = new List<Transform>();
        for (int i = 0; i < cardGrid.transform.childCount; i++)
        {
            Transform t = cardGrid.transform.GetChild(i);
            // Inactive children are skipped, so pooled or hidden objects do not count toward
            // scroll checks.
            if (t && NGUITools.GetActive(t.gameObject))
            {
                trans.Add(t);
            }
        }
        if (sort)
        {
            trans.Sort(SortByName);
        }
        return trans;
    }

    private void sortAllCard()
    {
        cards.Sort(SortCardByName);
    }

    private int SortCardByName(PetCardItem a, PetCardItem b)
    {
        return string.Compare(a.transform.name, b.transform.name);
    }

    private int SortByName(Transform a, Transform b)
    {
        return string.Compare(a.name, b.name);
    }

    public void setPetCardBagActive(bool active) 
    {
        cardBag.SetActive(active);
    }

    public void setCardCount(int count)
    {
        if (count <= 0)
        {
            cardCount.gameObject.SetActive(false);
        }
        else
        {
            cardCount.gameObject.SetActive(true);
            cardCount.text = "x" + count.ToString();
        }
    }

	public void HasMaxCurture(bool isMax)
    {
        if (isMax)
        {
            maxCultureObj.SetActive(true);
            CanCulture.SetActive(false);
        }
        else
        {
            maxCultureObj.SetActive(false);
            CanCulture.SetActive(true);
        }
	}

    public void setPetLevel(int level)
    {
        currentLevel.text = level.ToString(); 
    }

    public void setPetNextLevel(int level)
    {
        nextLevel.text = level.ToString();
    }

    public void setCardCost(int num)
    {
        costNum.text = num.ToString();
    }

    public void setPetCombat(int combat)
    {
        petCombat.text = combat.ToString();
    }

	public void setOriginalCultureProgress(int current,int max)
    {
		if (null == originalPercent)
			originalPercent = originalProgressBar.transform.GetComponent<PercentToVal> ();
		setProgressBarValue (originalProgressBar, originalPercent, current, max);
    }

    public void setCurrentCultureProgress(int current, int max)
    {
        if (null == currentPercent)
			currentPercent = currentProgressBar.transform.GetComponent<PercentToVal> ();
        setProgressBarValue(currentProgressBar,currentPercent,current,max);
    }

    private void setProgressBarValue(UISprite bar, PercentToVal val, int current, int max)
    {
		// Ratio is clamped to 1, so 150 of 100 shows a full bar; with max 0 and current above 0,
		// float division gives infinity, which the clamp also turns into 1.
		float percent =(float)current / (float)max;
        if (percent > 1)
        {
            percent = 1;
        }
        // A zero value disables the sprite instead of giving it zero width.
        if (current == 0)
        {
            bar.enabled = false;
        }
        else
        {
            bar.enabled = true;
            // PercentToVal maps the ratio to a pixel width.
            int width =(int)val.GetVal(percent);
            bar.width = width;
        }
    }

    public void setCultureProgressLabel(int original,int max)
    {
        LevelPercentNumLab.text = original.ToString() + "/" + max.ToString();
    }

	public void setCultureAddLabel(int add)
    {
		LevelAddLab.text = "+"+add.ToString ();
		// Shows the label for about one second; updateCultureAddLabel counts it down each frame.
		addLabShowTime = 1.0f;
		LevelAddLab.gameObject.SetActive (true);
	}
    
	private void updateCultureAddLabel()
	{
        if (addLabShowTime <= 0)
        {
            return;
        }
        addLabShowTime -= Time.deltaTime;
        if (addLabShowTime <= 0)
        {
            LevelAddLab.gameObject.SetActive(false);
        }
	}

    public void addCardInfo(int id,string bg,string icon)
    {
        petCardInfo info = new petCardInfo(id,bg,icon);
        cardInfos.Add(info);
    }

    public void removeCardInfoByID(int id)
    {
        // Searches from the end, so only the last entry with this id is removed; an absent id does
        // nothing.
        int index = cardInfos.Count - 1;
        for (; index >= 0; index--)
            if (cardInfos[index].id == id)
                break;        
        if (index >= 0)
            cardInfos.RemoveAt(index);
    }

    public void deleteCardObjs()
    {
        List<PetCardItem> list = new List<PetCardItem>();
        // Ids outside the current cards range are ignored.
        for(int i=0;i<cardInfos.Count;i++)
        {
            if (cardInfos[i].id < cards.Count && cardInfos[i].id >= 0)
            {
                // Objects are destroyed first and list entries removed in a second pass, so
                // removing entries does not shift the indices that later infos point at.
                DestroyImmediate(cards[cardInfos[i].id].gameObject);
                list.Add(cards[cardInfos[i].id]);
            }
        }
        for (int i = 0; i < list.Count; i++)
            cards.Remove(list[i]);
        // Asks the grid to close the gaps left by the destroyed cards.
        cardGrid.repositionNow = true;
    }

    public void removeAllCardInfo()
    {
        cardInfos.Clear();
    }

    public void updateCards()
    {
        int i = 0;
        // cardInfos must not hold more entries than costCards has slots.
        for(;i<cardInfos.Count;i++)
        {            
            costCards[i].setRarity(cardInfos[i].bg);
            costCards[i].setIcon(cardInfos[i].icon);
            costCards[i].setActive(true);
            costCards[i].active = true;
        }
        // Continues from where the first loop stopped to switch off the unused slots.
        for(;i<costCards.Count;i++)
        {            
            costCards[i].setActive(false);
            costCards[i].active = false;
        }
    }

    public void resetCardPanel()
    {
        // Resets the clip window and scroll offset to the top.
        cardPanel.clipRange = new Vector4(0, 0, 400, 500);
        cardPanel.transform.localPosition = Vector3.zero;
    }

    public bool ifContainTargetCard(int id)
    {
        foreach (petCardInfo info in cardInfos)
        {
            if (info.id == id)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Index of the first empty cost slot, or 10 when none is empty.
    /// </summary>
    public int getIndexOfAllCards()
    {
        for (int i = 0; i < costCards.Count; i++)
        {
            if (!costCards[i].active)
                return i;
        }
        return 10;
    }

	public void SetProp(int index,int val)
	{
		if (propDic.ContainsKey (index)) 
		{
            // The last stat index holds a value stored in tenths and shown as a whole percent, so
            // 255 is shown as 25%.
            if (propLab.Length - 1 == index)
            {
                propLab[index].SetNumber(val / 10, propDic[index] / 10, "#%");
            }
            else
            {
                propLab[index].SetNumber(val, propDic[index], string.Empty);
            }
            propDic[index] = val;
			return;
		}

		// The first value for an index is written directly, with no old value to compare against.
		propDic.Add (index,val);
		if (propLab.Length - 1 == index)
        {
            propLab[index].text = (val / 10).ToString() + "%";
		}
		else
		{
            propLab[index].text = val.ToString();
		}
	}

	public void SetAddProp(int index,int addVal)
	{
        // Zero clears the bonus text instead of showing "0".
        if (addVal == 0)
        {
            propAddLab[index].text = string.Empty;
            return;
        }
		if (propAddLab.Length - 1 == index) 
		{
            // Same tenths-to-percent rule as SetProp, wrapped in an NGUI color tag.
            propAddLab[index].text = "[4eff00]" + (addVal / 10).ToString() + "%[-]";
		}
		else
		{
            propAddLab[index].text = "[4eff00]"+addVal.ToString()+"[-]";
		}
	}

    public void ShowAddProp(bool isShow)
    {
        if (isShow)
        {
            // Labels are toggled by scale; arrows may be null and must be at least as many as
            // labels, since both use the same index.
            for (int i = 0;i< propAddLab.Length; i++)
            {
                propAddLab[i].transform.localScale = Vector3.one;
                if (null != propAddArrow[i])
                {
                    propAddArrow[i].enabled = true;
                }
            }
            return;
        }

        for (int i = 0; i < propAddLab.Length; i++)
        {
            propAddLab[i].transform.localScale = Vector3.zero;

            if (null != propAddArrow[i])
            {
                propAddArrow[i].enabled = false;
            }
        }
    }
}
