/*
 * Holds the labels, sprites and button event of one competitive entry; Start and Update do
 * nothing.
 */
using UnityEngine;

public class CompetitiveItem : MonoBehaviour {

	public UILabel level;

	public UILabel value;

	public UILabel buttonlabel;

	public UISprite buttonbg;

	public UISprite icon;

	public UISprite cupicon;

	public NGUIButtonEvent evt;

	void Start () {
	
	}
	
	void Update () {
	
	}
}
