/*
 * Shows one row of the pet list: icon, quality border, rank, name, combat power, a star row and
 * three state markers for fighting, defending and resting. InitDealEventId writes ItemID into the
 * button tags of the row and of the fighting and rest markers, so click handlers can tell which
 * row was used. Drags on the row are passed to the list's panel controller so the list can still
 * scroll.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetItem : MonoBehaviour {
    
    public DynamicTexture Icon;
    public UISprite qulity;

	public UIPanelController PanelController;

    public Transform FightingBtnTran;
    public Transform DefendTran;
    public Transform RestTran;


    public UILabel rank;
    public string Rank
    {
        set
        {
            rank.text = value;
        }
    }
    public UILabel petName;
    public string Name
    {
        set
        {
            petName.text = value;
        }
    }

    public UILabel combat;
    public string Combat
    {
        set
        {
            combat.text = value;
        }
    }

    public int ItemID = -1;

    public List<GameObject> stars = new List<GameObject>();

    public void SetIconBorder(string icon)
    {
        qulity.spriteName = icon;
    }

    public void SetIcon(string icon)
    {
        Icon.SetTexture(icon);
    }

    /// <summary>
    /// Only 1, 2 and 3 change the markers; 0 or any other value leaves the three scales as they
    /// were.
    /// </summary>
    public void SetStatus(int status)
    {
        //0--无显示状态 1--出战状态 2--休息状态 3--防守状态
        if (status==1) {
            FightingBtnTran.localScale = Vector3.one;
            DefendTran.localScale = Vector3.zero;
            RestTran.localScale = Vector3.zero;
        }
        if (status == 2)
        {
            FightingBtnTran.localScale = Vector3.zero;
            DefendTran.localScale = Vector3.zero;
            RestTran.localScale = Vector3.one;
        }
        else if (status == 3)
        {
            FightingBtnTran.localScale = Vector3.zero;
            DefendTran.localScale = Vector3.one;
            RestTran.localScale = Vector3.zero;
        }
    }
	
	private void OnDrag(Vector2 delta)
	{
		PanelController.OnDrag (delta);
	}
	public void InitDealEventId()
    {
        transform.GetComponent<NGUIButtonEvent>().Tag = ItemID.ToString();
        FightingBtnTran.GetComponent<NGUIButtonEvent>().Tag = ItemID.ToString();
        RestTran.GetComponent<NGUIButtonEvent>().Tag = ItemID.ToString();
    }

    /// <summary>
    /// A quality below zero or above stars.Count is ignored and no star changes. Example: 3 with
    /// five stars turns on stars 0 to 2 and turns off 3 and 4.
    /// </summary>
    public void setStar(int quality)
    {
        if (quality <= stars.Count && quality >= 0)
        {
            for (int i = 0; i < quality; i++)
            {
                stars[i].SetActive(true);
            }
            for (int i = quality; i < stars.Count; i++)
            {
                stars[i].SetActive(false);
            }
        }
    }
}
