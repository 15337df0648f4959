/*
 * One reward row showing single and team level, value, icon and cup. id is the row's position set
 * by CompetitiveReward, and drags go to that list's panel controller.
 */
using UnityEngine;

public class CompetitiveRewardItem : MonoBehaviour {

	public UILabel singlelevel;
	
	public UILabel singlevalue;
	
	public UILabel teamlevel;

	public UILabel teamvalue;
	
	public UISprite singleicon;
	
	public UISprite teamicon;

	public UISprite singlecup;

	public UISprite teamcup;

	public int id;

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void OnDrag(Vector2 delta) 
	{
		// This relies on CompetitiveReward.Instance having been set; the drag is skipped when
		// there is no controller.
		if(CompetitiveReward.Instance.panelcontroller != null)
			CompetitiveReward.Instance.panelcontroller.OnDrag(delta);
	}
}
