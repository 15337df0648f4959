/*
 * One report row that fades in. After delay seconds, its UIPanel alpha rises by circle per second
 * up to 1. The showfinish callback runs once, when alpha first passes 0.5.
 */
using UnityEngine;

public delegate void deleshowfinish(int id);

public class PVPReportItem : MonoBehaviour 
{
	public UILabel number;
	public UILabel name;
	public UILabel killnum;
	public UILabel killednum;

	public Transform cups;
	public int id;

	public deleshowfinish showfinish;

	private UIPanel panel;
	public float delay = 5f;
	public float circle = 1f;

	private bool startani=false;

	private bool notice = true;

	public void IsMyself()
	{
		// Colour components are 0 to 255 values scaled into the 0 to 1 range that Color uses.
		Color mycolor = new Color(251.0f / 255.0f,239.0f / 255.0f,81.0f / 255.0f);
		name.color = mycolor;
		killnum.color = mycolor;
		killednum.color = mycolor;
	}
	void Awake()
	{
		panel = GetComponent<UIPanel>();
		// With circle at 0, the panel keeps its alpha, because the fade adds nothing.
		if(circle != 0)
		panel.alpha = 0;
	}

	void Start () 
	{
	
	}
	
	void Update () 
	{
		if(delay >= 0)
		{
			delay -= Time.deltaTime;
			if(delay <= 0)
			{
				// Set to -1 so that the countdown does not run again.
				delay = -1f;
				startani = true;
			}
		}
		if(startani)
		{
			if(panel.alpha <1)
			{
				panel.alpha += circle * Time.deltaTime;
				// The notice flag makes the callback fire only once per row.
				if(notice && panel.alpha > 0.5f)
				{
					notice = false;
					if(showfinish != null)
 						showfinish(id);
				}
				if(panel.alpha >= 1)
				{
					panel.alpha = 1;
					startani = false;
				}
			}
		}
	}
}
