/*
 * Marks the tab active and shows its page only when showId equals tagId; any other id hides the
 * page and shows the inactive look.
 */
using UnityEngine;

public class FriendsKrTag : MonoBehaviour {

	public Transform actTra;
	public Transform unActTra;
	public Transform pageTra;
	public int tagId;

	public void SetState(int showId)
	{
		if(showId == tagId){
			actTra.localScale = Vector3.one;
			unActTra.localScale = Vector3.zero;
			pageTra.localScale = Vector3.one;
		}else{
			actTra.localScale = Vector3.zero;
			unActTra.localScale = Vector3.one;
			pageTra.localScale = Vector3.zero;
		}
	}
}
