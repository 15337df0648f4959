/*
 * Drives the harassment screen: an enemy list and a news list, each in its own scroll controller,
 * plus three "current/max" counters. Each enemy card gets its role id as text on its button tag,
 * and choseEnemyByID parses that tag back. Both chose methods first turn off every card's
 * highlight through closeAllEnemyBG and then light one card.
 */
using UnityEngine;

public class HomelandMolest : MonoBehaviour
{
	//敌人图片列表
	public HomelandItem enemyItem;
	//骚扰信息
	public HomelandMolestItem molestItem;
	//安抚按钮
	public GameObject placateButton;
	//安抚次数
	public UILabel placateLabel;
	//勒索按钮
	public GameObject squeezeButton;
	//勒索次数
	public UILabel squeezeLabel;
	//骚扰按钮
	public GameObject molestButton;
	//骚扰次数
	public UILabel molestLabel;
    /// enemyItem
	public ScrollViewController enemyScrollController;
	/// newsItem
	public ScrollViewController newsScrollController;
    //single
    public static HomelandMolest Instance=null;

    void Awake()
    {
        // The static Instance always points at the most recently awakened screen.
        Instance = this;
    }
	
    /// <summary>
    /// 添加一个敌人
    /// </summary>
    /// <param name="roleid"></param>
    /// <param name="rolename"></param>
    /// <param name="rolelevel"></param>
    /// <param name="homelevel"></param>
    /// <param name="icon"></param>
	public void addEnemyItem(long roleid,string rolename,int rolelevel,string homelevel,string icon)
    {
		GameObject itemObject = Instantiate(enemyItem.gameObject) as GameObject;
		itemObject.transform.parent = enemyScrollController.transform;
		itemObject.transform.localScale = new Vector3(1,1,1);
		itemObject.SetActive(true);
        // The role id is written as text on the button tag, where choseEnemyByID parses it back.
        itemObject.GetComponent<NGUIButtonEvent>().Tag = roleid.ToString();
        enemyScrollController.addItem(itemObject.transform);
		HomelandItem item = itemObject.GetComponent<HomelandItem>();
		item.roleid = roleid;
		item.Icon.spriteName = icon;
		item.rolename.text = rolename;
		item.rolelevel.text = rolelevel.ToString();
		item.homelevel.text = homelevel;
		// Every enemy card gets the same level background texture.
		item.homelevlbg.SetTexture("mygarden_levelicon");
        // New cards start without a highlight.
        item.SetState(false);
	}

    /// <summary>
    /// add news item
    /// </summary>
    /// <param name="type"></param>
    /// <param name="message"></param>
	public void addNewsItem(string type,string message)
    {
		GameObject itemObject = Instantiate(molestItem.gameObject) as GameObject;
		itemObject.transform.parent = newsScrollController.transform;
		itemObject.transform.localScale = new Vector3(1,1,1);
		itemObject.SetActive(true);
        // The card joins the news scroll before its labels are filled.
        newsScrollController.addItem(itemObject.transform);

		HomelandMolestItem item = itemObject.GetComponent<HomelandMolestItem>();
		item.setMolestType(type);
		item.setMessage(message);
	}

    /// <summary>
    /// 设置安抚次数
    /// </summary>
    /// <param name="current"></param>
    /// <param name="max"></param>
	public void setPlacateNum(int current,int max)
    {
		// For example, current 2 and max 5 give "2/5". The two setters below use the same format.
		placateLabel.text = current+"/"+max;
	}

    /// <summary>
    /// 设置勒索次数
    /// </summary>
    /// <param name="current"></param>
    /// <param name="max"></param>
    public void setSqueezeNum(int current, int max)
    {
        squeezeLabel.text = current + "/" + max;
    }

    /// <summary>
    /// 设置骚扰次数
    /// </summary>
    /// <param name="current"></param>
    /// <param name="max"></param>
    public void setMolestNum(int current, int max)
    {
        molestLabel.text = current + "/" + max;
    }

    /// <summary>
    /// 选择敌人
    /// </summary>
    /// <param name="index"></param>
	public void choseEnemyByIndex(int index)
    {
        // An index at or past the item count is ignored, and the current highlight stays.
        if (index >= enemyScrollController.itemList.Count)
        {
            return;
        }
        // All highlights are cleared first, so only the chosen card stays lit.
        closeAllEnemyBG();
        enemyScrollController.itemList[index].GetComponent<HomelandItem>().SetState(true);
	}

    /// <summary>
    /// 选择敌人by ID
    /// </summary>
    /// <param name="id"></param>
    public void choseEnemyByID(long id)
    {
        foreach (Transform temp in enemyScrollController.itemList)
        {
            // The loop keeps running after a match, so if two cards share an id, the last one
            // stays highlighted.
            if (long.Parse(temp.GetComponent<NGUIButtonEvent>().Tag) == id)
            {
                closeAllEnemyBG();
                temp.GetComponent<HomelandItem>().SetState(true);
            }
        }
    }

    private void closeAllEnemyBG()
    {
        foreach (Transform temp in enemyScrollController.itemList)
        {
            // Turns off the highlight on every card in the enemy list.
            temp.GetComponent<HomelandItem>().SetState(false);
        }
    }

}
