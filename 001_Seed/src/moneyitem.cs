/*
 * Setting bmove to true shows the money label and moves it up each frame for one second, then
 * hides it, puts it back at its starting height and clears bmove.
 */
using UnityEngine;

public class moneyitem : MonoBehaviour {

    public UILabel money;
    public bool bmove;
    private float fTime;
    private float fy;
	// Use this for initialization
	void Start () {
        bmove = false;
        fTime = 0;
        // The starting height is saved so the label can return to it after each rise.
        fy = money.gameObject.transform.localPosition.y;
        money.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
        if (bmove)
        {
            fTime += Time.deltaTime;
            if (fTime < 1f)
            {
                money.gameObject.SetActive(true);
                Vector3 newpos = money.gameObject.transform.localPosition;
                // The label moves one unit per frame, so the total rise depends on the frame rate.
                newpos.y++;
                money.gameObject.transform.localPosition = newpos;
            }
            else
            {
                fTime = 0f;
                money.gameObject.SetActive(false);
                money.gameObject.transform.localPosition = new Vector3(money.gameObject.transform.localPosition.x, fy, money.gameObject.transform.localPosition.z);
                bmove = false;     
            }    
        }
	}
}
