using UnityEngine;

/// <summary>
/// Shrinks Base from the right and shifts Front so it stays at Base's right edge. Assumes a
/// left-anchored Base.
/// </summary>
public class NGUISlider : MonoBehaviour {
	public Transform Base;
	public Transform Front;
	public float currentvalue;
	private float slidervalue = float.NaN;
	private float maxlen;
	private float beginpos;
	// Use this for initialization
	void Start () {
		maxlen = Base.localScale.x;
		beginpos = Front.localPosition.x;
	}
	
	// Update is called once per frame
	void Update () {
		if( currentvalue <0)
		{
			currentvalue = 0;
		}
		if( currentvalue > 1)
		{
			currentvalue = 1;
		}
		if( slidervalue != currentvalue)
		{
			slidervalue = currentvalue;
			Base.localScale = new Vector3(currentvalue*maxlen, Base.localScale.y, Base.localScale.z);
			// Moves Front by the width lost. For example, maxlen 100 at value 0.3 moves it 70 left of
			// its start.
			Front.localPosition = new Vector3(beginpos-(maxlen -Base.localScale.x) , Front.localPosition.y, Front.localPosition.z);
		}
	}
}
