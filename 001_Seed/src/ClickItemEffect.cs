/*
 * Pulses four edge objects around an item while bAnim is set. For Circle seconds each frame moves
 * top up, bottom down, left left and right right, then the next Circle seconds reverse the moves,
 * and the cycle repeats. Steps scale with frame time, so in one phase top travels about 15 ×
 * Circle (3 units at the default 0.2) and the sides about 10 × Circle. MoveBegin is an
 * iTween-driven single step. SetPos places the object at a world position and then shifts it 20
 * local units left.
 */
using UnityEngine;

public class ClickItemEffect : MonoBehaviour {
	private int curPageIndex = 0;
	public bool bAnim = false;
	float fTime = 0.0f;
	public GameObject top;
	public GameObject bottom;
	public GameObject left;
	public GameObject right;
	bool Back = false;
	public float Circle = 0.2f;
	public Vector3 pos = Vector3.zero;
	public Vector3 pos2 = Vector3.zero;
	// Use this for initialization
	void Start () {
		fTime = Circle;
	}
	
	// Update is called once per frame
	void Update () {

		if(bAnim)
		{
			DoAnim();
		}
	}

	public void DoAnim()
	{

		if(fTime > 0.0f)
		{
			fTime -= Time.deltaTime;

			// Only pos.y and pos2.x are rewritten here; any other components set in the inspector
			// are applied as well.
			pos.y = Time.deltaTime*15;
			pos2.x = Time.deltaTime*10;

			if(Back)
			{
				top.transform.localPosition-=pos;
				bottom.transform.localPosition+=pos;
				left.transform.localPosition+=pos2;
				right.transform.localPosition-=pos2;
			}
			else
			{
				top.transform.localPosition+=pos;
				bottom.transform.localPosition-=pos;
				left.transform.localPosition-=pos2;
				right.transform.localPosition+=pos2;
			}
		}
		else
		{
			// A frame that finds the timer spent does no movement; it only restarts the timer and
			// flips the direction.
			fTime = Circle;
			if(Back)
			{
				Back = false;
			}
			else
			{
				Back = true;
			}
		}
	}

	void MoveBegin(){
		// Each edge tweens by one current step over Circle seconds, and each completion calls the
		// empty MoveBeginOncomplete.
		iTween.MoveTo(top, iTween.Hash("position",  top.transform.localPosition + pos, "time", Circle, "islocal", true, "oncomplete", "MoveBeginOncomplete", "oncompletetarget", gameObject));
		iTween.MoveTo(bottom, iTween.Hash ("position", bottom.transform.localPosition - pos, "time", Circle, "islocal", true, "oncomplete", "MoveBeginOncomplete", "oncompletetarget", gameObject));
		iTween.MoveTo(left, iTween.Hash ("position", left.transform.localPosition - pos2, "time", Circle, "islocal", true, "oncomplete", "MoveBeginOncomplete", "oncompletetarget", gameObject));
		iTween.MoveTo(right, iTween.Hash ("position", right.transform.localPosition + pos2, "time", Circle, "islocal", true, "oncomplete", "MoveBeginOncomplete", "oncompletetarget", gameObject));
		
	}

	void MoveBeginOncomplete() {
	}

	public int PageIndex
	{
		get
		{
			return curPageIndex;
		}
		set
		{
			curPageIndex = value;
		}
	}

	public void SetPos(Vector3 pos)
	{		
		this.transform.position = pos;	
		// The 20-unit shift is applied in local space after the world position is set.
		this.transform.localPosition+= new Vector3(-20,0,0);
	}

}
