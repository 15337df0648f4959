/*
 * Passes only the first drag event after each drag start to the owning BannerControl. A release
 * that does not end a drag sends EventName through the GUI manager, at most once per 0.3 seconds
 * via a shared next-click time.
 */
using UnityEngine;

public class BannerItem : MonoBehaviour {
	public BannerControl bannerCtr;
	public int ItemID = -1;
	public string EventName = string.Empty;

	private bool isDrag;
	public DynamicTexture texture;

	private bool isStart;

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SetTexture( string name )
	{
		texture.SetTexture( name );
	}
	
	private void OnComplete()
	{
	}

	private void OnDrag(Vector2 delta)
	{
		isDrag = true;
		if(isStart)
		{
			bannerCtr.OnDrag(delta);
			isStart = false;
		}
	}
	
	private void OnDragStart()
	{
		isStart = true;
	}
	
	private void OnPress( bool pressed )
	{		
		// A press event that follows a drag only clears the flag.
		if(isDrag)
		{
			isDrag = false;
			return;
		}

		if(pressed){
			return;
		}
		
		if(NGUICommonTools.sNextClickTime < Time.realtimeSinceStartup)
		{
			Seed.App.game.guiMgr.sendEvnet( EventName, string.Empty );
			NGUICommonTools.sNextClickTime = Time.realtimeSinceStartup + 0.3f;
		}
	}

}
