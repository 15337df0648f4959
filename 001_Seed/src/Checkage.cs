/*
 * Holds the year and month labels, item templates, grids and confirm button, and publishes the
 * most recently awakened instance through a static field.
 */
using UnityEngine;

public class Checkage : MonoBehaviour {

	public static Checkage instance;
	public UILabel year_label;
	public UILabel month_label;

	public GameObject yearitemobj;
	public GameObject monthitemobj;

	public GameObject yearuiGridobj;
	public GameObject monthuiGridobj;

	public UIGrid yearuigrid;
	public UIGrid monthuigrid;

	public BoxCollider comfirmbtn;
	void Awake() {
		instance = this;
	}
}
