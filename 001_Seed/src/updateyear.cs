/*
 * On click, copies the child label's text into year and hides Checkage's year grid.
 */
using UnityEngine;

public class updateyear : MonoBehaviour {

    public UILabel year;
	void OnClick () {
        year.text = this.gameObject.GetComponentInChildren<UILabel>().text;
        Checkage.instance.yearuiGridobj.SetActive(false);
	}
}
