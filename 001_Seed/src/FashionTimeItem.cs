using UnityEngine;

/// <summary>
/// Duration mark of an owned fashion: forever, or limited in time. itemid is the item whose tips
/// it shows.
/// </summary>
public class FashionTimeItem : MonoBehaviour
{
	public int id;
	public int itemid;
	public Transform forever;
	public Transform limit;
}
