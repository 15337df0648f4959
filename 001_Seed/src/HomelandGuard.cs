/*
 * Runs the pet-guard panel, which has two groups of pet cards. allPets is the scroll list of every
 * pet, built by addItemToScrollView. myPets is a fixed set of guard slots, and a slot whose ItemID
 * is below zero is empty. Selecting an unselected pet in the list marks it Select and copies its
 * id, icon, quality and combat into the first empty slot. Cancelling marks the pet UnSelect and
 * empties the slot that holds that id. petItemIsGuarding fills a slot straight from given values.
 * Each fill or empty adds or subtracts the pet's combat on the running total label.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class HomelandGuard : MonoBehaviour
{

    public bool canFight=false;
    /// <summary>
    /// Template card that addItemToScrollView clones once for each list entry.
    /// </summary>
    public HomelandPetItem petItem;
    public ScrollViewController scrollViewController;
	
	/// <summary>
    /// 所有的宠物列表
    /// </summary>
    public List<HomelandPetItem> allPets=new List<HomelandPetItem>();
    /// <summary>
    /// 守护中的宠物列表
    /// </summary>
    public List<HomelandPetItem> myPets = new List<HomelandPetItem>();
    /// <summary>
    /// Holds the slots' combat total as integer text, because refreshMyPetCombat parses it before
    /// adding a change.
    /// </summary>
    public UILabel petCombat;
    /// <summary>
    /// 守护按钮，还没有宠物守护时显示
    /// </summary>
    public GameObject startGuard;
    /// <summary>
    /// 守护倒计时
    /// </summary>
    public UILabel guardTime; 
    //记录当前选中的item
    private HomelandPetItem currentItem;
    /// <summary>
    /// 实例
    /// </summary>
    public static HomelandGuard Instance = null;

    void Awake()
    {
        // The static Instance always points at the most recently awakened panel.
        Instance = this;
    }

    // Use this for initialization
	void Start ()
    {
        foreach (HomelandPetItem item in myPets)
        {
            // Every slot starts in the Add look, with its combat label and all markers hidden
            // until a pet fills it.
            item.SetPetStatus(HomelandPetState.Add);
        }
	}
	
    /// <summary>
    /// 显示协助宠物信息
    /// </summary>
    /// <param name="id"></param>
    /// <param name="icon"></param>
    /// <param name="quality"></param>
    /// <param name="combat"></param>
    public void addItemToScrollView(int id, string icon, string quality,int combat,int state)
    {
        // The clone is parented under the scroll view and its local scale reset to one, so it
        // keeps the template's size in the list.
        GameObject temppetItem = (GameObject)UnityEngine.Object.Instantiate(petItem.gameObject);
        temppetItem.transform.parent = scrollViewController.transform; 
        temppetItem.transform.localScale = Vector3.one;
        temppetItem.SetActive(true);
        HomelandPetItem item = temppetItem.GetComponent<HomelandPetItem>();
        item.SetPetId(id);
        item.SetPetIcon(icon);
        item.SetPetQuality(quality);
        item.SetPetStatus(state);
        item.SetPetCombat(combat);
        // The button tag is set after SetPetId, so it carries this pet's id.
        item.SetPetEventTag();
        // Only cards added here can be found by getTargetPetItem, which selectItem and
        // cancleSelectItem rely on.
        allPets.Add(item);
        scrollViewController.addItem(temppetItem.transform);
    }

    /// <summary>
    /// 显示守护中的宠物信息
    /// </summary>
    /// <param name="id"></param>
    /// <param name="icon"></param>
    /// <param name="quality"></param>
    /// <param name="combat"></param>
    public void petItemIsGuarding(int id, string icon, string quality,int combat)
    {
        foreach (HomelandPetItem item in myPets)
        {
            // The first empty slot takes the pet. If no slot is empty, the values are dropped and
            // the total is unchanged.
            if (item.ItemID < 0)
            {
                item.SetPetId(id);
                item.SetPetIcon(icon);
                item.SetPetQuality(quality);
                item.SetPetCombat(combat);
                item.SetPetStatus(HomelandPetState.Add);
                refreshMyPetCombat(combat);
                return;
            }
        }
    }
    /// <summary>
    /// 启动守护宠物后是否显示相应的ui
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool ifContainTargetItem(int id)
    {
        foreach (HomelandPetItem item in myPets)
        {
            // Linear search of the slots. Because an id of -1 matches an empty slot, a call with
            // -1 returns true while any slot is free.
            if (item.ItemID == id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 选择改变
    /// </summary>
    /// <param name="id"></param>
    public void selectItem(int id)
    {
        currentItem = getTargetPetItem(id);
        if (currentItem != null)
        {
            // Only an UnSelect pet can be selected, so a pet already shown as Select, Occupation
            // or Guarding is never copied into a second slot.
            if (currentItem.state != HomelandPetState.UnSelect)
            {
                return;
            }
            currentItem.SetPetStatus(HomelandPetState.Select);
            addItemToMyPetList(currentItem);
        }
    }


    /// <summary>
    /// 取消选择
    /// </summary>
    /// <param name="id"></param>
    public void cancleSelectItem(int id)
    {
        currentItem = getTargetPetItem(id);
        if(currentItem!=null)
        {
            // There is no state check here: the card is set to UnSelect whatever its state, and
            // its slot is emptied if one holds this id.
            currentItem.SetPetStatus(HomelandPetState.UnSelect);
            removeTargetItemFromMyPetList(id);
        }
    }
	
    /// <summary>
    /// 设置守护倒计时
    /// </summary>
	/// <param name="time"></param>
	public void setGuardTime(string time)
    {
        // A null or empty time shows the start-guard button and hides the countdown. Any other
        // text hides the button and shows the time.
        if  (string.IsNullOrEmpty(time))
        {
            startGuard.SetActive(true);
            guardTime.gameObject.SetActive(false);
        }
        else
        {
            startGuard.SetActive(false);
            guardTime.text = time;
            guardTime.gameObject.SetActive(true);
        }
	}

    /// <summary>
    /// get ui
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private HomelandPetItem getTargetPetItem(int id)
    {
        foreach (HomelandPetItem item in allPets)
        {
            // Returns the first list card with this id, or null when none matches.
            if (item.ItemID == id)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// 添加到守护队列中
    /// </summary>
    /// <param name="item"></param>
    private void addItemToMyPetList(HomelandPetItem item)
    {
        foreach (HomelandPetItem petitem in myPets)
        {
            // Copies the list card's current texture name, sprite name and combat text into the
            // first empty slot. If no slot is empty, nothing changes.
            if (petitem.ItemID < 0)
            {
                petitem.SetPetId(item.ItemID);
                petitem.SetPetIcon(item.Icon.TextureName);
                petitem.SetPetQuality(item.quality.spriteName);
                // The list card's combat label must hold integer text, or int.Parse throws.
                petitem.SetPetCombat(int.Parse(item.petCombat.text));
                petitem.SetPetStatus(HomelandPetState.Add);
                petitem.SetPetEventTag();
                refreshMyPetCombat(int.Parse(item.petCombat.text));
                return;
            }
        }
    }

    /// <summary>
    /// 从守护队列中移除
    /// </summary>
    /// <param name="id"></param>

    private void removeTargetItemFromMyPetList(int id)
    {
        foreach (HomelandPetItem item in myPets)
        {
            if (item.ItemID == id)
            {
                // An id of -1 marks the slot empty again. Passing null to SetPetQuality restores
                // the quality sprite the slot had before its first fill.
                item.SetPetId(-1);
                item.SetPetIcon(null);
                item.SetPetQuality(null);
                item.SetPetEventTag();
                // The slot's combat label keeps its last value and is subtracted here. For
                // example, a total of 1200 with a slot showing 300 becomes 900.
                refreshMyPetCombat(-int.Parse(item.petCombat.text));
                return;
            }
        }
    }

    #region 
    /// <summary>
    /// 刷新战斗力
    /// </summary>
    /// <param name="combat"></param>
    private void refreshMyPetCombat(int combat)
    {
        // For example, a label of "500" and combat 300 give "800", and combat -300 gives "200".
        int combatnow = int.Parse(petCombat.text) + combat;
        petCombat.text = combatnow.ToString();
    }
    #endregion
}
