using UnityEngine;

public class BannerPointItem : MonoBehaviour {
	public GameObject pointTra;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Shows the dot's highlight only for the selected item.
	/// </summary>
	public void SetPoint(bool isShow)
	{
		pointTra.SetActive(isShow);
	}
}
