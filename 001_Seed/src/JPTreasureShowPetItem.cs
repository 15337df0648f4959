/*
 * One pet entry in a scrolling list. It sets the icon, name and background, shows a number of
 * stars, and stores the pet id on its button.
 */
using UnityEngine;

public class JPTreasureShowPetItem : MonoBehaviour {
	[SerializeField] private DynamicTexture petIcon;
	[SerializeField] private UILabel petName;
	[SerializeField] private UISprite petBg;
	[SerializeField] private System.Collections.Generic.List<GameObject> petStars;
	[SerializeField] private NGUIButtonEvent clickEvent;
	[SerializeField]private ScrollViewController controller;
	public int index;
	public void OnDrag(Vector2 delta){
		// Drags are passed to the list's ScrollViewController so the list scrolls under the entry.
		controller.OnDrag(delta);
	}
	public void SetPetIcon(string icon){
		petIcon.SetTexture(icon);
	}
	public void SetPetName(string name){
		petName.text = name;
	}
	public void SetPetBg(string bg){
		petBg.spriteName = bg;
	}
	public void SetPetStar(int stars){
		// With 5 star objects and stars = 3, stars 0–2 are shown and 3–4 are hidden. Zero or a
		// negative value hides all of them, and a value above the count shows all.
		for (int i = 0; i < petStars.Count; i++) {
				if (i < stars){
					petStars[i].SetActive(true);
				}
				else{
					petStars[i].SetActive(false);	
				}
		}
	}
	public void SetPetId(int id){
		// The id is stored as a string on the button event's Tag.
		clickEvent.Tag = id.ToString();
	}
}
