// Stand-in for the NGUI widget library: UIProgressBar, a bar filled from 0 to 1.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	[SerializeField] float mValue;

	public float alpha = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}
