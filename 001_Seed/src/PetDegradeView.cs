/*
 * Drives a pet degrade screen from a PetDegradeInfo that a caller passes to UpdateView. UpdateView
 * sorts the pets and lets a listener adjust the selected index. It then writes labels, equipment
 * slots, the 3D model, level markers and an experience bar for the selected pet, and finally hands
 * the list to the list box. Awake must run first, because it builds the ten level markers and
 * records the full bar width that UpdateView scales from. The ingot toggle decides whether paid or
 * free return values are shown, and its changes are relayed through onCheckBoxChanged.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PetDegradeView : MonoBehaviour
{
	/// <summary>
	/// Takes the index by ref so a listener can move the selection after the list has been
	/// re-sorted.
	/// </summary>
	public delegate void PETLIST_SORT_COMPLETED(ref int currIndex);
	public delegate void PET_DEGRADE_CHECKBOX_CHANGED();
	public enum PetState
	{
		FIGHT,
		DEFENSE,
		REST
	};
	public class PetEquipItemInfo
	{
		public string icon;
		public string backgroud;
	}
	public class PetDegradeItemInfo
	{
		public List<PetEquipItemInfo> petEquips;
		public string combatPower;
		public string name;
		public string rank;
		public GameObject model;
		public int level;
		public int currentExp;
		public int maxExp;
		public string returnCoin;
		public string returnCoinFree;
		public string returnPill;
		public string returnPillFree;
		public PetState state;
		public string icon;
		public string borderName;
		public int id;
		public int rankNum;
	}
	public class PetDegradeInfo
	{
		public string ingot;
		public string coin;
		public float returnRate;
		public string returnRateStr;
		public int ingotSpent;
		public List<PetDegradeItemInfo> pets;
		public int currentIndex;
	}
	
	private static PetDegradeView instance = null;
	public static PetDegradeView Instance { get { return instance; } }
	public bool UseIngotToDegrade { get { if(checkboxIngot.value) return true; else return false; } }
	
	/// <summary>
	/// Captured in Awake before any UpdateView shrinks progressBarFG, so every fill is computed
	/// from the full width rather than the last one.
	/// </summary>
	int progressBarMaxWidth;
	List<Transform> levelFlags = new List<Transform>();
	
	public Transform Model;
	public Transform levelFlag;
	public Transform progressBar;
	
	public UILabel lblIngot;
	public UILabel lblCoin;
	public UILabel lblCombatPower;
	
	public UILabel lblName;
	public UILabel lblRank;
	
	public GameObject[] equipments;
	public UILabel lblPercentage;
	public UISprite progressBarFG;
	
	public UILabel lblReturnIngot;
	public UILabel lblReturnPill;
	public UILabel lblReturnRate;
	public UILabel lblSpentIngot;
	
	public PetDegradeItemListBox petListBox;
	public UIToggle checkboxIngot;
	
	PetDegradeItemInfo currentPetInfo = null;
	public GameObject petTip = null;
	public GameObject coinTip = null;
	public GameObject pillTip = null;
	
	public PETLIST_SORT_COMPLETED onPetListSortCompleted;
	public PET_DEGRADE_CHECKBOX_CHANGED onCheckBoxChanged;
	
	// Use this for initialization
	void Awake () 
	{
		instance = this;
		levelFlags.Clear();
		// 初始化10个升级标记
		float gap = progressBar.GetComponent<UISprite>().width / 10.0f;
		for(int i=0;i<10;i++)
		{
			Transform t = Instantiate(levelFlag) as Transform;
			t.parent = levelFlag.parent;
			Vector3 pos = levelFlag.localPosition;
 			pos.x += i*gap;
			t.localPosition = pos;
			t.localScale = Vector3.one;
			levelFlags.Add(t);
		}
		// Only the template is hidden; each copy was given a scale of one above.
		levelFlag.localScale = Vector3.zero;
		
		progressBarMaxWidth = progressBarFG.width;
	}
	
	void Update()
	{
		// While the ingot toggle is on, the template marker is re-hidden every frame.
		if(UseIngotToDegrade)
			levelFlag.localScale = Vector3.zero;
	}
	
	void UpdatePetModel(GameObject m)
	{
		if(m == null) return;
		// The model must carry an Animation component; "breath" is cross-faded in and looped.
		m.GetComponent<Animation>().wrapMode = WrapMode.Loop;
		m.GetComponent<Animation>().CrossFade("breath");
		SkinnedMeshRenderer[] rendererlist = m.GetComponentsInChildren<SkinnedMeshRenderer>();
		for( int i = 0;i < rendererlist.Length;i ++)
		{
			rendererlist[i].material.shader = Shader.Find("Seed/chooseCharacter");
		}
		// Every child, including inactive ones, is moved to the GUI layer so the whole model
		// renders on that layer.
		int layer = LayerMask.NameToLayer("GUI");
		m.layer = layer;
		Transform[] list = m.GetComponentsInChildren<Transform>(true);
		foreach(Transform t in list)
		{
			t.gameObject.layer = layer;
		}
		
		m.transform.parent = Model;
		m.transform.localPosition = new Vector3(0,-85,500);
		float scale = 90.0f;
		m.transform.localScale = new Vector3(scale,scale,scale);
		m.transform.eulerAngles = new Vector3(0,180-33,0);
		
		// The holder's GUIModel UpCount is reset to zero each time a model is attached.
		Model.GetComponent<GUIModel>().UpCount = 0;
	}
	
	public void UpdateView(PetDegradeInfo info)
	{
		// Orders pets by descending rankNum, then level, then currentExp, then id; for example,
		// rank 3 comes before rank 2, and within one rank level 10 comes before level 8.
		info.pets.Sort(
			(PetDegradeView.PetDegradeItemInfo lhs, PetDegradeView.PetDegradeItemInfo rhs) =>
			{
				if(lhs.rankNum > rhs.rankNum) return -1;
				else if(lhs.rankNum == rhs.rankNum)
				{
					if(lhs.level > rhs.level) return -1;
					else if(lhs.level == rhs.level)
					{
						if(lhs.currentExp > rhs.currentExp) return -1;
						else if(lhs.currentExp == rhs.currentExp)
						{
							if(lhs.id > rhs.id) return -1;
						}
					}
				}
				return 1;
			}
		);
		
		// The listener is read through Instance, and whatever index it leaves must point into the
		// sorted list, because the next lines index pets with it.
		if(PetDegradeView.Instance.onPetListSortCompleted != null)
			PetDegradeView.Instance.onPetListSortCompleted(ref info.currentIndex);

		this.lblIngot.text = info.ingot;
		this.lblCoin.text = info.coin;
		this.lblReturnRate.text = info.returnRateStr;
		this.lblSpentIngot.text = info.ingotSpent.ToString();
		PetDegradeItemInfo curInfo = info.pets[info.currentIndex];
		lblCombatPower.text = curInfo.combatPower;
		
		lblName.text = curInfo.name;
		lblRank.text = curInfo.rank;
		
		// Slots beyond the pet's equipment count are cleared to an empty texture and the
		// "box1_bg_blank" background; with 2 equips and 4 slots, slots 2 and 3 are blank.
		for(int i=0;i<equipments.Length;i++)
		{
			if(i<curInfo.petEquips.Count)
			{
				equipments[i].GetComponentInChildren<DynamicTexture>().SetTexture(curInfo.petEquips[i].icon);
				equipments[i].GetComponentInChildren<UISprite> ().spriteName = curInfo.petEquips[i].backgroud;
			}
			else
			{
				equipments[i].GetComponentInChildren<DynamicTexture>().SetTexture(string.Empty);
				equipments[i].GetComponentInChildren<UISprite> ().spriteName = "box1_bg_blank";
			}
		}
		
		UpdatePetModel(curInfo.model);
		
		currentPetInfo = curInfo;
		// All markers are first reset to "pet_program_icon02", then the first level markers become
		// "pet_program_icon01"; a level above the ten markers would index past levelFlags.
		for(int i=0;i<levelFlags.Count;i++)
		{
			levelFlags[i].GetComponent<UISprite>().spriteName = "pet_program_icon02";
		}
		for(int i=0;i<curInfo.level;i++)
		{
			levelFlags[i].GetComponent<UISprite>().spriteName = "pet_program_icon01";
		}
		
		lblPercentage.text = curInfo.currentExp.ToString() + '/'+ curInfo.maxExp;
		// Integer arithmetic with maxExp as the divisor, so maxExp must be nonzero; for example,
		// width 200 with 30/120 exp gives 6000/120 = 50 pixels.
		int progressBarCurrentWidth = progressBarMaxWidth * curInfo.currentExp / curInfo.maxExp;
		// A zero-width fill is hidden by scaling rather than by setting the width to 0.
		if(progressBarCurrentWidth == 0)
			progressBarFG.transform.localScale = Vector3.zero;
		else
		{
			progressBarFG.width = progressBarCurrentWidth;
			progressBarFG.transform.localScale = Vector3.one;
		}
		
		// The toggle chooses between the paid returns (returnCoin, returnPill) and the free ones.
		lblReturnIngot.text = UseIngotToDegrade ? curInfo.returnCoin:curInfo.returnCoinFree;
		lblReturnPill.text = UseIngotToDegrade ? curInfo.returnPill:curInfo.returnPillFree;

		// Receives the sorted list and the index as left by the sort listener.
		petListBox.UpdateView(info.pets, info.currentIndex);
	}
	
	public void OnCheckBoxValueChanged()
	{
		if(onCheckBoxChanged != null)
			onCheckBoxChanged();
	}
}
