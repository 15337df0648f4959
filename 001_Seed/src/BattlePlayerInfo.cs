/*
 * Shows the player's icon, level, damage and health bar, plus one cloned pet slot for each server
 * id. The setters skip any widget that is not assigned, and the pet setters ignore ids that
 * AddPetInfo never added.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattlePlayerInfo : MonoBehaviour
{
    public static BattlePlayerInfo Instance = null;
    
    public UISprite Role_Icon;
    public UILabel Role_Level;
    public UILabel Role_Damage;

    public UILabel Precent;
    public UISprite Role_HP;
    public MainPetItem PetItemCopyItem;

	public UIToggle autoRevive;

    private Dictionary<long,MainPetItem> petlist = new Dictionary<long,MainPetItem>();
    void Awake()
    {
        Instance = this;
    }

	/// <summary>
	/// 聊天气泡控制脚本
	/// </summary>
	public ChatBubble chatBubble;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void SetIcon(string value)
	{
		if (Role_Icon != null)
		{
			Role_Icon.spriteName = value;
		}
	}
	
	public void SetLevel(string value)
	{
		if (Role_Level != null)
		{
			Role_Level.text = value;
		}
	}
	
	public void SetDamage(string value)
	{
		if (Role_Damage != null)
		{
			Role_Damage.text = value;
		}
	}
	
	public void SetHp(float value)
	{
		if (Role_HP != null)
		{
			// Clamps the value to 0..1 before using it as the fill amount, so 1.3 shows a full
			// bar.
			if (value > 1)
			{
				value = 1;
			}
			else if (value < 0)
			{
				value = 0;
			}
			
			Role_HP.fillAmount = value;
		}
	}
    
    /// <summary>
    /// A repeated serverId is ignored. Each new slot is placed 70 units right of the template for
    /// every existing pet, so the third pet sits at +140, and it is scaled to 0.85. A pet with zero
    /// or less health starts disabled.
    /// </summary>
    public void AddPetInfo(long serverId,string icon, float precent)
    {
        if (petlist.ContainsKey(serverId))
        {
            return;
        }

        GameObject g = Instantiate(PetItemCopyItem.gameObject) as GameObject;
        MainPetItem item = g.GetComponent<MainPetItem>();
        item.PetTexture = icon;
        item.SetHp(precent);
        
        if (precent <= 0)
        {
            item.Enable = false;
        }

        item.serverId = serverId;
        item.transform.parent = PetItemCopyItem.transform.parent;
        item.transform.localScale = new Vector3(0.85f,0.85f,1);
        item.transform.localPosition = PetItemCopyItem.transform.localPosition + new Vector3(70 * petlist.Count,0,0);
        petlist.Add(item.serverId,item);
    }

    public void SetPetHp(long serverId, float percent)
    {
        if (petlist.ContainsKey(serverId))
        {
            petlist[serverId].SetHp(percent);
        }
    }

    public void SetPetDamage(long serverId, string value)
    {
        if (petlist.ContainsKey(serverId))
        {
            petlist[serverId].SetDamage(value);
        }
    }
}
