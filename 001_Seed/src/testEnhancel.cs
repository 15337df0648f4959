/*
 * Exposes a scale curve and an X-position curve to the inspector, but its callbacks and
 * scroll-view item methods have empty bodies and do nothing.
 */
using UnityEngine;

public class testEnhancel : MonoBehaviour {

    public AnimationCurve scaleAnimationCurve;
    public AnimationCurve positionXAnimationCurve;

    void Awake()
    {
 
      
    }


	// Use this for initialization
	void Start () {
       
        
	}


    void OnClickScrollViewItem(GameObject obj)
    {

    }

    public void UpdateScrollViewItems(float xValue, float yValue, float scaleValue)
    {
    }


    public void SetSelectColor(bool isCenter)
    {
       
    }
}
