/*
 * Switches between active and inactive visuals by scale, and passes drags on to the main
 * constellation view so the view still scrolls.
 */
using UnityEngine;

public class ConstellationStrenthen : MonoBehaviour
{
	public Transform actTra;
	public Transform unActTra;
	
	public void SetInfo(bool isActive)
	{
		if(isActive == true)
		{
			actTra.localScale = Vector3.one;
			unActTra.localScale = Vector3.zero;
		}
		else
		{
			actTra.localScale = Vector3.zero;
			unActTra.localScale = Vector3.one;
		}
	}
	
	private void OnDrag(Vector2 delta)
 	{
     	Constellation.Instance.OnDrag(delta);
 	}
}
