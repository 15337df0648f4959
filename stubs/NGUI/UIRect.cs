// Stand-in for the NGUI widget library: UIRect, the base of widgets and panels, holding their alpha.
using UnityEngine;

public class UIRect : MonoBehaviour
{
	[SerializeField] float mAlpha = 1f;

	public virtual float alpha { get { return mAlpha; } set { mAlpha = value; } }
}
