/*
 * Scales Front's x to currentvalue times its Start width, clamping currentvalue to 0–1 and
 * rescaling only on change.
 */
using UnityEngine;

public class NGUINormalSlider : MonoBehaviour {
	public Transform Front;
	public float currentvalue;
	private float slidervalue;
	private float maxlength;
	// Use this for initialization
	void Start () {
		maxlength = Front.localScale.x;
		// NaN equals nothing, so the first Update always applies the scale.
		slidervalue = float.NaN;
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
			Front.localScale = new Vector3(maxlength*currentvalue, Front.localScale.y, Front.localScale.z);
		}
	}
}
