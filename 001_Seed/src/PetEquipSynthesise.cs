/*
 * Synthesis panel with a static Instance set in Awake. It offers write-only text properties for
 * the coin, diamond and cost labels, per-slot icon setup for the synthesis items, and a pick state
 * that swaps the backgrounds.
 */
using UnityEngine;

public class PetEquipSynthesise : MonoBehaviour {

	public static PetEquipSynthesise Instance = null;
	public PetSynthResItemsControl petSynthResItemsControl;
	public PetSynthItem[] petSynthItems;
	public UITapGroup tapGroup;
	public UILabel showLabel;
	
	public UILabel coinlabel;
	public UILabel diamondlabel;
	public UILabel costCoinlabel;
	public UISprite canPickBg;
	public UISprite unPickBg;
	public BoxCollider pickBox;
	
	public string Coinlabel
	{
		set {
			coinlabel.text = value;
		}
	}
	
	public string Diamondlabel
	{
		set{
			diamondlabel.text = value;
		}
		
	}
	
	public string CostCoinlabel
	{
		set{
			costCoinlabel.text = value;
		}
	}
	void Awake()
	{
		Instance = this;
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void SetSynthItem(int index,string icon,string quality)
	{
		// index must be within petSynthItems.
		petSynthItems[index].SetIcon(icon);
		petSynthItems[index].SetIconBg(quality);
	}
	
	public void SetPick(bool isCanPick)
	{
		// Only the visible background changes between the two branches; pickBox is enabled in
		// both.
		if(isCanPick)
		{
			canPickBg.enabled = true;
			unPickBg.enabled = false;
			pickBox.enabled = true;
		}
		else
		{
			canPickBg.enabled = false;
			unPickBg.enabled = true;
			pickBox.enabled = true;
		}
	}
}
