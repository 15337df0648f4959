/*
 * Flip-book sprite animation: every aniplaytime seconds it advances to the next name in anilist,
 * wrapping to the start, and applies the same slot of sizeXlist and sizeYlist as scale.
 */
using UnityEngine;

public class NGUIEasyAnimation : MonoBehaviour {

	public float aniplaytime = 0.2f;
	public string[] anilist = new string[2];
	public float[] sizeXlist = new float[2];
    public float[] sizeYlist = new float[2];
	private  int aniindex = 0;
	private float playtime = 0;
	private UISprite uisprite;
	void Start() {
		uisprite = GetComponent<UISprite>();
	}

	void Update() {
		playtime = playtime + Time.deltaTime;
		if( playtime > aniplaytime)
		{
			playtime = 0;
			aniindex ++;
			if( aniindex >= anilist.Length)
			{
				aniindex = 0;
			}
			uisprite.spriteName = anilist[aniindex];
			uisprite.transform.localScale = new Vector3( sizeXlist[aniindex] , sizeYlist[aniindex] , 1);
		}
	}
}
