/*
 * Holds a singleton reference set in Awake, plus attribute labels, a row template and a row height
 * wired in the inspector; it lays nothing out itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProfileAttribute : MonoBehaviour {
	
	public static ProfileAttribute Instance = null;
	
	public GameObject CopyItem;
	
	public List<ProfileAttributeItem> Attributes = new List<ProfileAttributeItem>();
	
	public UILabel attributetitle;
	
	public UILabel[] SpecialAttributes = new UILabel[3];
	
	public float FrameHeight = 50;
	// Use this for initialization
	void Awake () {
		Instance = this;
	}
}
