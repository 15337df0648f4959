/*
 * Pet portrait used in destiny displays; setStar switches on one star object per quality point.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetDestinyProfile : MonoBehaviour {

	public UISprite profileBorder;
	public UISprite profileBG; 
	public DynamicTexture profileIcon;
	public UILabel quality;
	public NGUIButtonEvent petButton;
	public List<GameObject> stars = new List<GameObject>();

	public void setStar(int quality)
	{
		// A quality outside 0..stars.Count leaves the stars as they are; for example, 3 of 5 turns
		// the first three on and the last two off.
		if( quality <= stars.Count && quality >= 0 )
		{
			for (int i =0; i < quality; i ++) {
		
				stars[i].SetActive(true);
			}
			
			for (int i = quality; i < stars.Count; i ++) {
		
				stars[i].SetActive(false);
			}
		}
	}
}
