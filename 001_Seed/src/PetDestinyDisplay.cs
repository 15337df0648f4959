/*
 * Renders one destiny piece: a title, a row of pet profile clones, and either one attribute group
 * or a left/right pair with an arrow. It then stretches its background to fit the longest
 * attribute column. Awake hides the templates and records the base background height. PetDestiny
 * reads background.height after UpdateView to stack the displays.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetDestinyDisplay : MonoBehaviour
{

	public UISprite background;
	public UILabel title;
	
	public PetDestinyProfile profile;
	List<PetDestinyProfile> petProfiles = new List<PetDestinyProfile>();
	int displayBGOriginalHeight;
	public PetDestinyAttribute monoAttrib;
	
	public PetDestinyAttribute biAttribLeft;
	public PetDestinyAttribute biAttribRight;
	public UISprite biAttribArrow;
	
	void Awake()
	{
		profile.transform.localScale = Vector3.zero;
		monoAttrib.transform.parent.localScale = Vector3.zero;
		biAttribLeft.transform.parent.localScale = Vector3.zero;
		displayBGOriginalHeight = background.height;
	}
	
	public void UpdateView(PetDestiny.PetDestinyPiece piece)
	{
		title.text = piece.destinyTitle;
		
		for(int i=0;i<petProfiles.Count;i++)
		{
			Destroy(petProfiles[i].gameObject);
		}
		petProfiles.Clear();
		
		// 设置宠物配置
		for(int i=0;i<piece.destinyPets.Count;i++)
		{
			PetDestinyProfile newProfile = Instantiate(this.profile) as PetDestinyProfile;
			newProfile.transform.parent = this.profile.transform.parent;
			// Profile i is shifted right by i border widths.
			newProfile.transform.localPosition = this.profile.transform.localPosition + new Vector3(this.profile.profileBorder.width * i,0 , 0);
			newProfile.transform.localScale = Vector3.one;
			
			newProfile.profileBorder.spriteName = piece.destinyPets[i].borderIcon;
			newProfile.profileIcon.SetTexture(piece.destinyPets[i].petIcon);
			newProfile.quality.text = piece.destinyPets[i].evolutionLevel;
			newProfile.petButton.Tag = piece.destinyPets[i].petID.ToString();
			newProfile.setStar (piece.destinyPets[i].quality);

			petProfiles.Add( newProfile );
		}
		
		int maxLineCount = 0;
		// 设置属性
		if(null == piece.secondAttributes)
		{
			monoAttrib.transform.parent.localScale = Vector3.one;
			biAttribLeft.transform.parent.localScale = Vector3.zero;
			monoAttrib.UpdateView(piece.firstAttributes);
			// This counts lines beyond the first; for example, 3 attribute lines give 2 extra.
			maxLineCount = monoAttrib.attribList.Count-1;
		}
		else
		{
			monoAttrib.transform.parent.localScale = Vector3.zero;
			biAttribLeft.transform.parent.localScale = Vector3.one;
			biAttribLeft.UpdateView(piece.firstAttributes);
			biAttribRight.UpdateView(piece.secondAttributes);
			// 让箭头处于布局中间
			biAttribArrow.transform.localPosition = new Vector3(biAttribArrow.transform.localPosition.x, (biAttribLeft.attribList[0].transform.localPosition.y + biAttribLeft.attribList[biAttribLeft.attribList.Count-1].transform.localPosition.y)/2);
			// 属性栏的总长度只需要找出左右属性栏的最大值即可
			maxLineCount = Mathf.Max(biAttribLeft.attribList.Count, biAttribRight.attribList.Count)-1;
		}
		
		// Line height is taken from biAttribLeft's template in both layouts; for example, a base
		// of 100 with 2 extra lines of 20 gives 140.
		background.height = displayBGOriginalHeight + maxLineCount * biAttribLeft.attribute.height;
	}
}
