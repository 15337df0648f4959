/*
 * Plays a staged result animation. Play_assessUI records three star flags and starts a chain of
 * Invoke calls one second apart: first an effect, then the clear banner, then the star area.
 * Earned stars scale in one at a time with iTween. Each completion calls AnimationEnd, which sends
 * a sound event and starts the next earned star. Two seconds after the last star, or after the
 * star area appears if none was earned, a "reward_result" event is sent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class assessview : MonoBehaviour
{
	public GameObject fx_light;
	int alreadyplayStarnum=0;
	int needStarnum=0;
	int nowplaystar=0;

	public static assessview instance;
	public List<GameObject> Starobjlist =new List<GameObject>();
	public List<GameObject> Starfxlist =new List<GameObject>();

	/// <summary>
	/// Maps each star object to the effect with the same index. Awake builds it, so both lists need
	/// at least three entries.
	/// </summary>
	private Dictionary<GameObject,GameObject>stardic=new Dictionary<GameObject, GameObject>();

	public List<UILabel> stardesclist=new List<UILabel>();

	GameObject nowstrobj;

	List<bool>contentstar=new List<bool>();
	bool contentstat1;
	bool contentstat2;
	bool contentstat3;
	public GameObject effectobj;
	public GameObject questclearobj;
	public GameObject starobj;
	public GameObject borderobj;


	public int lasttimeplaystarListID=3;
	public List<int>alreadyplayStarIDlist=new List<int>();


	void Awake()
	{
		instance=this;
		stardic.Add(Starobjlist[0],Starfxlist[0]);
		stardic.Add(Starobjlist[1],Starfxlist[1]);
		stardic.Add(Starobjlist[2],Starfxlist[2]);

	}
	// Use this for initialization
	void Start()
	{
	}
	public void Play_assessUI(bool contentstat1,bool contentstat2,bool contentstat3)
	{
		this.contentstat1=contentstat1;
		this.contentstat2=contentstat2;
		this.contentstat3=contentstat3;
		contentstar.Add(this.contentstat1);
		contentstar.Add(this.contentstat2);
		contentstar.Add(this.contentstat3);
		Invoke("DelayShoweffect",1);

	}

	public void setStarDesc(string[] desc)
	{
		if(desc.Length != 3)
			return;

		for(int i=0; i<3; ++i)
		{
			stardesclist[i].text = desc[i];
		}
	}

	void DelayShoweffect()
	{
		effectobj.SetActive(true);
		Invoke("DelayShowquestclear",1);
	}
	void DelayShowquestclear()
	{
		questclearobj.SetActive(true);
		Invoke("DelayShowother",1);

	}

	void DelayShowother()
	{
		starobj.SetActive(true);
		borderobj.SetActive(true);
		for(int i=0;i<3;i++)
		{
			if(contentstar[i])
			{
				needStarnum++;
			}
		}

		// Starts only the first earned star and returns; AnimationEnd starts the rest. For
		// example, flags false, true, true give needStarnum 2 and start star 1.
		for(int i=0;i<3;i++)
		{
			if(contentstar[i])
			{
				starchangescale(Starobjlist[i]);
				alreadyplayStarIDlist.Add(i);
				lasttimeplaystarListID=i;
				return;
			}
		}

		// Reached only when no flag is true.
		Invoke("reward_result",2);
	}
	void DelayAnimation()
	{
		starchangescale(Starobjlist[0]);
	}

	void AnimationEnd(GameObject starobj)
	{
		Seed.App.game.guiMgr.sendEvnet("star_sound", string.Empty);

		alreadyplayStarnum++;
		nowplaystar++;
		if(alreadyplayStarnum==needStarnum)
		{

			Invoke("reward_result",2);		
		}
		else
		{
			// With all three stars earned, nowplaystar walks indices 1 and then 2. Otherwise the
			// loop picks the first earned index that differs from the last one played. For
			// example, flags true, false, true play star 0 and then star 2.
			if(needStarnum==3)
			{
				starchangescale(Starobjlist[nowplaystar]);
			}
			else
			{
				for(int i=0;i<3;i++)
				{
					if(contentstar[i])
					{
						if(lasttimeplaystarListID==i)
						{
							continue;
						}
						else
						{
							starchangescale(Starobjlist[i]);
							alreadyplayStarIDlist.Add(i);
							lasttimeplaystarListID=i;
							break;
						}
					}
				}

			}

		}



	}
	void starchangescale(GameObject starobj)
	{
		starobj.SetActive(true);
		// The star starts at triple size and shrinks to 1 over 0.5 s after a 0.1 s delay. Its
		// paired effect appears 0.3 s after the call.
		starobj.transform.localScale=new Vector3(3,3,3);
		nowstrobj=starobj;
		Hashtable args=new Hashtable();
		args.Add("easeType",iTween.EaseType.easeInQuad);

		args.Add("scale",Vector3.one);
		args.Add("time",0.5f);
		args.Add("delay",0.1f);
		args.Add("oncomplete","AnimationEnd");
		args.Add("oncompleteparams",starobj);
		args.Add("oncompletetarget",this.gameObject);
		iTween.ScaleTo(starobj,args);
		// Playfx reads nowstrobj, so it lights the effect of the star most recently started.
		Invoke("Playfx",0.3f);
	}

	void Playfx(){
		stardic[nowstrobj].SetActive(true);
	}

	void reward_result(){
		Seed.App.game.guiMgr.sendEvnet("reward_result", string.Empty);
	}
}
