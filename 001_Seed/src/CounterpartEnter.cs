/*
 * Builds and runs the stage selection list. addTitle adds title rows in order and creates a
 * matching counterpartTitle. addCustom adds hidden stage cards 165 units to the right of an
 * existing title and records them in that title's counterpartTitle. setCustomOfTargetTitleActive
 * expands or collapses a title's cards through the spring list, and selectCustom lights one card
 * of the title in TitleIndex. Title and card indexes are 1-based and allTitle is read at index -
 * 1, so titles must be added in order starting at 1.
 */
using System.Collections.Generic;
using System.Timers;
using UnityEngine;

public class CounterpartEnter : MonoBehaviour
{
    public static CounterpartEnter Instance = null;

    /// <summary>
    /// Title rows in the order they were added; position i holds title index i + 1.
    /// </summary>
    public List<CounterpartTitleItem> allTitle = new List<CounterpartTitleItem>();
    /// <summary>
    /// One entry per title, found by its index through getTargetTitle.
    /// </summary>
    public List<counterpartTitle> customs = new List<counterpartTitle>();

    public CounterpartTitleItem titleItem;
    public CounterpartCustomItem customItem;
    public SpringList springList;
    public UIGrid grid;

    public List<Transform> parent = new List<Transform>();

    public GameObject chooseObj;
    public UILabel remainTimes;

    public int times;
    /// <summary>
    /// The title currently opened, read by selectCustom. It must name a title that has already been
    /// added.
    /// </summary>
    public int TitleIndex;

    /// <summary>
    /// Reference width used to scale the parent transforms.
    /// </summary>
    private const float width = 1366;

    void Awake()
    {
        Instance = this;
        // Example: on a 683-wide screen with CameraSize 1 the ratio is 0.5. A retina pad halves
        // the result, and anything above 1 is capped, so the parents never scale past 1.
        float pixelWidth = UnityEngine.Screen.width;
        //1280 / 1366.0
        float ratio = pixelWidth / CounterpartEnter.width;
        //1280 / 1366.0 * 2.0 
        float cameraRatio = ratio * Seed.App.game.guiMgr.CameraSize;
        // retina pad size = 1536x2048     2.0
        if (Seed.CommonTools.IsRetinaPad()) cameraRatio = cameraRatio * 0.5f;
        if (cameraRatio > 1.0f) cameraRatio = 1.0f;
        for (int i = 0; i < parent.Count; i++)
        {
            parent[i].localScale = new Vector3(cameraRatio, cameraRatio, cameraRatio);
        }
    }

    public void setChooseActive(bool active)
    {
        chooseObj.SetActive(active);
    }

    public void SetRemainTimes(int t)
    {
        times = t;
        remainTimes.text = times.ToString();
    }

    public void addTitle(int index, string titleNo, string titleName, string titleLevel, int current, int max, int stateNo)
    {
        GameObject item = Instantiate(titleItem.gameObject) as GameObject;
        item.transform.parent = grid.transform;
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = Vector3.zero;
        item.SetActive(true);
        CounterpartTitleItem titlenewItem = item.GetComponent<CounterpartTitleItem>();
        // The integer is cast straight to CounterpartState, so it must match one of that enum's
        // values.
        CounterpartState state = (CounterpartState)stateNo;

        titlenewItem.setTitleNo(titleNo);
        titlenewItem.setTitleName(titleName);
        titlenewItem.setTitleLevel(titleLevel);
        titlenewItem.setTitleProgress(current, max);
        titlenewItem.setTitleState(state);
        // Both the button tag and the item's event tag carry the index, so a click can be traced
        // back to its title.
        titlenewItem.GetComponent<NGUIButtonEvent>().Tag = index.ToString();
        titlenewItem.setEventTag(index.ToString());

        // Titles are registered at zero position with no parent. Cards, by contrast, name their
        // title as parent.
        springList.addChildWithIndexAndLayer(item.transform, index, titlenewItem.layer, Vector3.zero, null);
        allTitle.Add(titlenewItem);

        customs.Add(new counterpartTitle(index));
    }

    public void addCustom(int titleIndex, int index, string bgName, string titleName, string titleDescripe, string leftIcon, string leftNum, bool leftChip, string leftBg, string leftRare, bool leftEquip, string middleIcon, string middleNum, bool middleChip, string middleBg, string middleRare, bool middleEquip, string rightIcon, string rightNum, bool rightChip, string rightBg, string rightRare, bool rightEquip, bool reward)
    {
        GameObject item = Instantiate(customItem.gameObject) as GameObject;
        item.transform.parent = grid.transform;
        item.transform.localScale = Vector3.one;
        // The card sits 165 units right of its title. That title must already exist, or the
        // allTitle lookup fails.
        item.transform.localPosition = allTitle[titleIndex - 1].gameObject.transform.localPosition + new Vector3(165f, 0, 0);
        // Cards start hidden and appear only when their title is expanded.
        item.SetActive(false);
        CounterpartCustomItem newItem = item.GetComponent<CounterpartCustomItem>();
        newItem.setBG(bgName);
        newItem.setTitleName(titleName);
        newItem.setTitleDescripe(titleDescripe);
        newItem.setAllReward(leftIcon, leftNum, leftChip, leftBg, leftRare, leftEquip, middleIcon, middleNum, middleChip, middleBg, middleRare, middleEquip, rightIcon, rightNum, rightChip, rightBg, rightRare, rightEquip);

        newItem.setOverObjActive(reward);

        newItem.GetComponent<NGUIButtonEvent>().Tag = index.ToString();
        newItem.setChooseEffectActive(false);
        springList.addChildWithIndexAndLayer(item.transform, index, newItem.layer, item.transform.localPosition, allTitle[titleIndex - 1].transform);
        // getTargetTitle returns null if no counterpartTitle has this index.
        getTargetTitle(titleIndex).customs.Add(newItem);
    }

    public void changeTitleState(int id, int state)
    {
        CounterpartState _state = (CounterpartState)state;
        allTitle[id - 1].setTitleState(_state);
    }

    public void setCustomOfTargetTitleActive(int index, bool active)
    {
        // Expanding a title shows its cards and hides every other title's cards, so only one title
        // stays open.
        if (active)
        {
            for (int j = 0; j < allTitle.Count; j++)
            {
                if (j == index - 1)
                {
                    springList.setLayerItemsActive(customItem.layer, true, allTitle[j].transform);
                }
                else
                {
                    springList.setLayerItemsActive(customItem.layer, false, allTitle[j].transform);
                }
            }
        }
        else
        {
            // Collapsing affects only the given title's cards.
            for (int j = 0; j < allTitle.Count; j++)
            {
                if (j == index - 1)
                {
                    springList.setLayerItemsActive(customItem.layer, false, allTitle[j].transform);
                }
            }
        }
    }

    public void selectCustom(int index)
    {
        counterpartTitle custom = getTargetTitle(TitleIndex);
        // Card positions are 1-based. Index 2 lights the second card and turns off all the others,
        // while index 0 turns every card off.
        for (int i = 1, count = custom.customs.Count; i <= count; ++i)
        {
            custom.customs[i - 1].setChooseEffectActive(i == index ? true : false);
        }
    }

    private counterpartTitle getTargetTitle(int index)
    {
        // A linear search that returns the first match, or null when no entry has the index.
        foreach (counterpartTitle custom in customs)
        {
            if (custom.index == index)
            {
                return custom;
            }
        }
        return null;
    }

    public bool isTitleLock(int index)
    {
        // The index is 1-based, as in changeTitleState.
        if (this.allTitle[index - 1].titleState == CounterpartState.Lock)
        {
            return true;
        }
        return false;
    }
}
