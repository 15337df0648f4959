/*
 * Lays out a pet destiny panel made of two parts: a block of omni attribute labels arranged two
 * per row, and below it a vertical stack of PetDestinyDisplay copies, one per PetDestinyPiece.
 * Start records the template positions and heights and hides the templates.
 * UpdateView(PetDestinyData) destroys the previous copies, rebuilds both parts from those recorded
 * originals, and then gives the panel controller the content height from GetDisplayAreaHeight. The
 * item-list overload only forwards to the group.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetDestiny : MonoBehaviour {

	public class PetDestinyItem
	{
		public int id;
		public string icon;
		public string iconBorder;
		public string description1;
		public bool got1;
		public string description2;
		public bool got2;
	};

	public PetDestinyItemGroup group;
	public UIPanelController panCtrl;
	public UISprite omniAttribBG;
	public UILabel omniAttrib;
	public PetDestinyDisplay destinyBG;
	
	// 默认全收集信息
	List<UILabel> omniAttribtes = new List<UILabel>();
	
	/// <summary>
	/// Recorded in Start so that repeated UpdateView calls grow from the original height instead of
	/// accumulating.
	/// </summary>
	int omniAttribBGOriginalHeight;
	int displayBGOriginalHeight;
	Vector3 destinyDisplayOriginalPosition = Vector3.zero;
	
	// 运势数据信息
	public class PetDestinyPetData {
		public int petID;
		public int quality;
		public string borderIcon;
		public string petIcon;
		public string evolutionLevel;
	};
	
	
	public class PetDestinyAttibuteData {
		public string attribTitle;
		public List<string> attributes = new List<string>();
	};
	
	public class PetDestinyPiece {//单组宠物运数据
		// destinyTitle
		public string destinyTitle = string.Empty;
		// list[petData]
		public List<PetDestinyPetData> destinyPets = new List<PetDestinyPetData>();
		// 一个属性or两个属性
		public PetDestinyAttibuteData firstAttributes;
		public PetDestinyAttibuteData secondAttributes;
	};
	
	public class PetDestinyData {//所有宠物运数据
		// omniAttrib list
		public List<string> omniAttrib = new List<string>();
		// list[PetDestinyPiece]
		public List<PetDestinyPiece> destinyData = new List<PetDestinyPiece>();
	};
	
	List<PetDestinyDisplay> petDestinyList = new List<PetDestinyDisplay>();
	
	public void UpdateView(List<PetDestinyItem> items, string nonexistTip)
	{
		group.UpdateView(items, nonexistTip);
	}
	
	// Use this for initialization
	void Start () {
		destinyDisplayOriginalPosition = this.destinyBG.transform.localPosition;
		omniAttribBGOriginalHeight = omniAttribBG.height;
		omniAttrib.transform.localScale = Vector3.zero;
		destinyBG.transform.localScale = Vector3.zero;
	}
	
	public void UpdateView(PetDestinyData destinyData)
	{
		// 多行的默认属性时，需要调整一下各个界面元素的位置大小
		int moreLineMultiple = (destinyData.omniAttrib.Count - 1) / 2;
		// 先清掉原来的（如果有）
		for(int i=0;i<omniAttribtes.Count;i++)
		{
			Destroy(omniAttribtes[i].gameObject);
		}
		omniAttribtes.Clear();
		
		// 重新创建每一个属性
		for(int i=0;i<destinyData.omniAttrib.Count;i++)
		{
			// For example, i = 3 gives row 1, column 1, so the label is offset by one label width
			// right and one label height down.
			int line = i / 2;
			int column = i % 2;
			
			UILabel newOmniAttrib = Instantiate(omniAttrib) as UILabel;
			newOmniAttrib.transform.parent = omniAttrib.transform.parent;
			newOmniAttrib.transform.localPosition = omniAttrib.transform.localPosition + new Vector3(omniAttrib.width * column, -omniAttrib.height * line);
			newOmniAttrib.transform.localScale = Vector3.one;
			newOmniAttrib.text = destinyData.omniAttrib[i];
			omniAttribtes.Add(newOmniAttrib);
		}
		// 默认属性背景
		omniAttribBG.height = omniAttribBGOriginalHeight + omniAttrib.height * moreLineMultiple;
		destinyBG.transform.localPosition = destinyDisplayOriginalPosition - new Vector3(0, omniAttrib.height*moreLineMultiple);
		// 缝隙 = 默认属性于天命之间距离-天命之间距离。前者在prefab中定义，后者根据上者来计算
		float gap = omniAttribBG.transform.localPosition.y - destinyBG.transform.localPosition.y - omniAttribBG.height;
		// 干掉原来的天命显示
		Vector3 displayOriginalPosition = destinyBG.transform.localPosition;
		
		for(int i=0;i<petDestinyList.Count;i++)
		{
			Destroy(petDestinyList[i].gameObject);
		}
		
		petDestinyList.Clear();
		
		for(int i=0;i<destinyData.destinyData.Count;i++)
		{
			// 创建显示
			PetDestinyDisplay newDesp = Instantiate(destinyBG) as PetDestinyDisplay;
			newDesp.transform.parent = destinyBG.transform.parent;
			// 从默认属性线的地方开始绘制
			newDesp.transform.localPosition = displayOriginalPosition;
			newDesp.transform.localScale = Vector3.one;
			// 绘制内容
			newDesp.UpdateView(destinyData.destinyData[i]);
			// 下一个显示的原始绘制矩阵
			displayOriginalPosition -= new Vector3(0, newDesp.background.height + gap);
			// 记录新显示实例
			petDestinyList.Add(newDesp);
		}
		
		panCtrl.SetBottomByObjsTotalLength(this.GetDisplayAreaHeight());
	}
	
	public int GetDisplayAreaHeight()
	{
		// Returns the span from the top of the omni background to the bottom of the last display;
		// it indexes the last element, so at least one destiny piece must exist.
		return (int)(omniAttribBG.transform.localPosition.y - 
				petDestinyList[petDestinyList.Count-1].transform.localPosition.y+
				petDestinyList[petDestinyList.Count-1].GetComponent<UISprite>().height);
	}
	
}
