using UnityEngine;

/// <summary>
/// One attribute row. attId identifies which attribute it shows.
/// </summary>
public class ProfileAttributeItem : MonoBehaviour {
	
	
	public UILabel AtName;
	public UILabel AtValue;
	
	public int attId;
	
	public NGUIButtonEvent buttonEvent;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
