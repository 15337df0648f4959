/*
 * Keeps a scrolling list of pet items in step with a list of pet infos, cloning a template row and
 * destroying extra rows, and hides a scroll arrow once the view has reached its end.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetDegradeItemListBox : MonoBehaviour 
{
    public GameObject copy;
	public UIScrollView scrollView;
	public Transform arrow;
	/// <summary>
	/// Scroll view's starting local y, used as the reference for the arrow check.
	/// </summary>
	public float upperY;

	private List<GameObject> petItems = new List<GameObject>();
	public bool enterFlag = true;

	void Start()
    {
		upperY = scrollView.transform.localPosition.y;
		scrollView.onDragFinished+=()=>{
			// The flag flips on each drag-finished callback, so the check runs only on the first,
			// third and later odd calls.
			enterFlag = !enterFlag;
			if(enterFlag) return;
			// The arrow hides when RestrictWithinBounds reports a correction and the view has
			// moved above its start.
			if(scrollView.RestrictWithinBounds(false) && scrollView.transform.localPosition.y > upperY)
				arrow.localScale = Vector3.zero;
			else
				arrow.localScale = Vector3.one;
		};
		if(!scrollView.shouldMoveVertically)
			arrow.localScale = Vector3.zero;
	}

	public void UpdateView(List<PetDegradeView.PetDegradeItemInfo> pets,int currentIndex)
	{
		if(petItems.Count < pets.Count)
		{
			// Missing rows are added as nulls and created in the loop below.
			for(int i=0,count=pets.Count-petItems.Count;i<count;i++)
				petItems.Add(null);
		}
		else if(petItems.Count > pets.Count)
		{
			for(int i=0,count=petItems.Count-pets.Count;i<count;i++)
			{
				// Extra rows are destroyed from the tail.
				Destroy(petItems[petItems.Count-1]);
				petItems.RemoveAt(petItems.Count-1);
			}
		}

		for(int i=0;i<petItems.Count;i++)
		{
			if(petItems[i] == null)
			{
				petItems[i] = Instantiate(copy) as GameObject;
				petItems[i].transform.parent = copy.transform.parent;
				Vector3 pos = copy.transform.localPosition;
				// Each new row sits i collider heights below the template, so the template needs a
				// BoxCollider.
				pos.y -= copy.GetComponent<BoxCollider>().size.y*i;
				petItems[i].transform.localPosition = pos;
				petItems[i].transform.localScale = Vector3.one;
			}
			petItems[i].GetComponent<PetDegradePetItem>().UpdateView(pets[i],i == currentIndex,i);
		}
	}

    /// <summary>
    /// Grows a list with default values or trims it from the end to reach exactly size entries.
    /// </summary>
    public static void Resize<T>(List<T> l, int size)
    {
        if (size < l.Count)
        {
            l.RemoveRange(size, l.Count - size);
        }
        if (size > l.Count)
        {
            for (int i = 0, count = size - l.Count; i < count; i++)
            {
                l.Add(default(T));
            }
        }
    }
}
