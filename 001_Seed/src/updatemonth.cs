/*
 * On click, copies the child label's text into month, hides Checkage's month grid and enables its
 * confirm button.
 */
using UnityEngine;

public class updatemonth : MonoBehaviour {

    public UILabel month;
	void OnClick () {
        month.text = this.gameObject.GetComponentInChildren<UILabel>().text;
        Checkage.instance.monthuiGridobj.SetActive(false);
        Checkage.instance.comfirmbtn.enabled = true;
	}
}
