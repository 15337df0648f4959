/*
 * Scales a health bar's x axis by a value clamped to 0..1.
 */
using UnityEngine;

public class BloodItem : MonoBehaviour
{
	public Transform Bar;
	public Transform Bg;
	// Use this for initialization
	void Start ()
	{
		int bar = Bar.GetComponent<MeshRenderer>().material.renderQueue;
		int bg = Bg.GetComponent<MeshRenderer>().material.renderQueue;
		// Raises the bar's render queue by one when it is not above the background's.
		if(bg >= bar)
		{
			Bar.GetComponent<MeshRenderer>().material.renderQueue ++;
		}
	}

	public void SetHp(float hp)
	{
		if (hp > 1)
		{
			hp = 1;
		}
		else if(hp < 0)
		{
			hp = 0;
		}
		
		Bar.localScale = new Vector3(hp,1,1);
	}
}
