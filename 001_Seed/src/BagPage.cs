/*
 * Carries a page's ring ID and its sliding flag. The iTween completion callbacks clear that flag,
 * ask the bag controller to restore the click highlight, then either refresh the UI panel or hide
 * the outgoing page.
 */
using UnityEngine;

public class BagPage : MonoBehaviour 
{
	private bool isDrag = false;

	private int pageID = -1;
	public int PageID
	{
		get{ return pageID; }
		set{ pageID = value; }
	}
	
	public bool IsDrag
	{
		set{this.isDrag = value;}
		get{return isDrag;}
	}
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void OnMoveComplete()
	{
		IsDrag = false;
		Bag.Instance.bagObjsController.ClickEffect();
		UIPanel.Fill();
	}
	
	public void OnMoveCompleteHide()
	{
		IsDrag = false;
		Bag.Instance.bagObjsController.ClickEffect();
		this.gameObject.SetActive(false);
	}
}
