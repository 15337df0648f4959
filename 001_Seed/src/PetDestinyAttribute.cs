/*
 * Shows one titled attribute group by cloning a hidden template label once per attribute line,
 * with each copy one label height below the last. Previous clones are destroyed before each
 * rebuild. attribList exposes the current clones so callers can count and position lines.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 *  宠物运单属性
 */
public class PetDestinyAttribute : MonoBehaviour {
	
	public UILabel attribTitle;
	
	public UILabel attribute;
	// 额外属性清单
	public List<UILabel> attribList = new List<UILabel>();
	
	// Use this for initialization
	void Start () {
		attribute.transform.localScale = Vector3.zero;
	}
		
	public void UpdateView(PetDestiny.PetDestinyAttibuteData data)
	{
		// 清掉原有
		foreach(var label in attribList)
		{
			Destroy(label.gameObject);
		}
		attribList.Clear();
		
		attribTitle.text = data.attribTitle;
		// 这里面会有多行属性
		for(int i=0;i<data.attributes.Count;i++)
		{
			UILabel newAttrib = Instantiate(attribute) as UILabel;
			newAttrib.transform.parent = attribute.transform.parent;
			// 绘制属性，每添加一个属性，向下偏移一行高度
			newAttrib.transform.localPosition = attribute.transform.localPosition + new Vector3(0, -attribute.height * i);
			newAttrib.transform.localScale = Vector3.one;
			newAttrib.text = data.attributes[i];
			attribList.Add(newAttrib);
		}
	}
}
