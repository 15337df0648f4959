/*
 * Animates a connection message by appending zero to three dots in a one-second cycle, as long as
 * setDesc has set a non-empty description.
 */
using UnityEngine;

public class Connecting : MonoBehaviour
{
	public UILabel contents;
	public float time;
	public string strDesc;

	public static Connecting instance = null;

	void Awake()
	{
		instance = this;
		time = 1;
		strDesc = string.Empty;
	}

	// Use this for initialization
	void Start ()
	{
	}

	public void setDesc(string str)
	{
		strDesc = str;
		contents.text = str;
	}
	// Update is called once per frame
	void Update ()
	{
		if(strDesc.Length > 0)
		{
			if(time > 0)
			{
				time -= Time.deltaTime;
				string str;
				// A time between 0.5 and 0.75 gives one dot, between 0.25 and 0.5 two, and below
				// 0.25 three; above 0.75 or exactly at 0.5 or 0.25 gives none. For example, 0.6
				// shows one dot.
				if(time < 0.75f && time > 0.5f)
				{
					str = strDesc + ".";
				}
				else if(time < 0.25f)
				{
					str = strDesc + "...";
				}
				else if(time < 0.5f && time > 0.25f)
				{
					str = strDesc + "..";
				}
				else
				{
					str = strDesc;
				}
				contents.text = str;
			}
			else
			{
				// The reset frame leaves the text unchanged, so the three-dot text stays for that
				// frame.
				time = 1;
			}
		}
	}
}
