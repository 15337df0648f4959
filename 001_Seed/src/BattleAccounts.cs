/*
 * Plays the end-of-battle result screen as a chain of iTween animations, where each step names the
 * next method in its "oncomplete". Init lays out one cloned reward tile per WinGift and stores the
 * star count, or starts the lose animation at once. Init also turns on clickLockObj, which stays
 * on until ShowAccountsEnd runs at the end of either path. Both win banners end in HideWinObj,
 * which hands over to ShowGiftTitle; that pops in the rewards one by one and then shows the win
 * button. Tweens on waitObj serve as timed pauses between steps.
 */
using UnityEngine;
using System.Collections;
using Seed;
using System.Collections.Generic;

public class BattleAccounts : MonoBehaviour
{
	public GameObject clickLockObj;
	
	public GameObject giftTitleObj;
	
	public GameObject CopyGiftObj;
	
	public GameObject winButtonObj;
	
	private float itemSpacing = 125f;
	/// <summary>
	/// How many stars ShowStar pops in; Init sets it on a win.
	/// </summary>
	private int starNumb = 0;
	
	public GameObject loseObj;
	public GameObject loseButtonObj;
	
	public GameObject[] star = new GameObject[3];
	public GameObject mineTimeObj;
	public UILabel mineTimeLab;
	public GameObject targetTimeObj;
	public UILabel targetTimeLab2;
	public UILabel targetTimeLab3;
	
	public GUIModel guiModel;
	
	public GameObject topRightFireWork;
	public GameObject leftFireWork;
	public GameObject bottomFireWork;
	public GameObject multiRewardEffect;
	
	//Win
	public GameObject winObj;
	public GameObject winKnife;
	public GameObject winKnifeL;
	public GameObject winKnifeR;
	public GameObject winShield;
	//starWin
	public GameObject starWinObj;
	public GameObject starWinKnifeL;
	public GameObject starWinKnifeR;
	public GameObject starWinShield;
	public GameObject starWinKnife;
	
	public GameObject waitObj;
	
	[HideInInspector]
	public List<GameObject> giftObjList = new List<GameObject>();
	
	public static BattleAccounts Instance = null;
	private void Awake()
	{
		Instance = this;
		
		// Keeps the template hidden; Init clones it and each clone also starts at zero scale until
		// ShowGift pops it in.
		CopyGiftObj.transform.localScale = Vector3.zero;
	}
	
	/// <summary>
	/// Centres the tiles around x = 0 under the template's parent. For 3 gifts the start is -125,
	/// giving -125, 0, 125. For 4 gifts it is -62.5 - 125 = -187.5, giving -187.5, -62.5, 62.5,
	/// 187.5. Tiles are appended to giftObjList, which ShowGift walks in order.
	/// </summary>
	public void Init(List<WinGift> giftList, bool winFlag = true, int starNum = 0)
	{
		if (winFlag)
		{
			int numb = giftList.Count;
			
			Vector3 pos = Vector3.zero;
			if (numb%2 == 0)
			{
				pos = new Vector3(-itemSpacing/2.0f, 0, 0);
			}
			if (numb%2 == 1)
			{
				pos -= new Vector3(numb/2 * itemSpacing, 0, 0);
			}
			else
			{
				pos -= new Vector3((numb/2 - 1) * itemSpacing, 0, 0);
			}
			
			for (int i = 0 ; i < numb ; ++i)
			{
				GameObject g = Instantiate(CopyGiftObj) as GameObject;
				g.name = "gift" + i;
				g.transform.parent = CopyGiftObj.transform.parent;
				g.transform.localScale = Vector3.zero;
				g.transform.localPosition = pos + new Vector3(itemSpacing * i, 0, 0);
				
				g.GetComponent<BattleAccountsGiftItem>().SetInfo(giftList[i].iconName, giftList[i].bgName
					, giftList[i].itemName, giftList[i].numb, giftList[i].extra, giftList[i].itemId
					, giftList[i].itemType, giftList[i].fragmentFlag, i, giftList[i].rare);
				giftObjList.Add(g);
			}
			
			starNumb = starNum;
		}
		else
		{
			ShowLose();
		}
		// Blocks clicks for the whole animation; ShowAccountsEnd is where it is switched off
		// again.
		clickLockObj.SetActive(true);
	}
	
	//Win
	private void ShowWin()
	{
		// The shield scales in over 0.5 s and then MoveKinfe fires; the knife's fade tween starts
		// alongside it.
		iTween.ScaleTo(winShield, iTween.Hash("scale", Vector3.one,
			"islocal", true,
            "time", 0.5f,
            "easetype", iTween.EaseType.easeInQuad,
            "oncomplete", "MoveKinfe",
            "oncompletetarget", gameObject)); 
		
		winKnife.GetComponent<TweenUIObjectColorA>().SetInfo(0.1f, 0.4f, 0, 1);
	}
	
	private void MoveKinfe()
	{
		Seed.App.game.guiMgr.sendEvnet("BattleAccounts_Knife", string.Empty);
		
		// Both knives slide in over 0.05 s. The left knife's completion schedules the banner's
		// removal, and the right knife's completion gives the banner a squash and bounce.
		iTween.MoveTo(winKnifeL, iTween.Hash("position", new Vector3(-105, 55, 0),
			"islocal", true,
			"time", 0.05f,
			"easetype", iTween.EaseType.easeInQuad,
			"oncomplete", "HideWinObj",
			"onCompleteParams", winObj,
			"oncompletetarget", gameObject));
		iTween.MoveTo(winKnifeR, iTween.Hash("position", new Vector3(105, 55, 0),
			"islocal", true,
			"time", 0.05f,
			"easetype", iTween.EaseType.easeInQuad,
			"oncomplete", "MoveKinfeShake",
			"onCompleteParams", winObj,
			"oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// Squashes obj to 0.6 in 0.1 s, then MoveKinfeShakeOver springs it back to full size with an
	/// elastic ease.
	/// </summary>
	private void MoveKinfeShake(GameObject obj)
	{
		iTween.ScaleTo(obj, iTween.Hash("scale", Vector3.one * 0.6f,
			"islocal", true,
            "time", 0.1f,
            "easetype", iTween.EaseType.linear,
            "oncomplete", "MoveKinfeShakeOver",
            "onCompleteParams", obj,
            "oncompletetarget", gameObject)); 
	}
	
	private void MoveKinfeShakeOver(GameObject obj)
	{
		iTween.ScaleTo(obj, iTween.Hash("scale", Vector3.one,
			"islocal", true,
            "time", 0.5f,
            "easetype", iTween.EaseType.easeOutElastic)); 
	}
	//Win end
	
	//starWin
	private void ShowStarWin()
	{
		iTween.ScaleTo(starWinShield, iTween.Hash("scale", Vector3.one,
			"islocal", true,
            "time", 0.5f,
            "easetype", iTween.EaseType.easeInQuad,
            "oncomplete", "StarMoveKinfe",
            "oncompletetarget", gameObject)); 
		
		starWinKnife.GetComponent<TweenUIObjectColorA>().SetInfo(0.1f, 0.4f, 0, 1);
	}
	
	/// <summary>
	/// Works like MoveKinfe with wider end points, but here the left knife's completion starts the
	/// time-bar sequence instead of hiding the banner.
	/// </summary>
	private void StarMoveKinfe()
	{
		Seed.App.game.guiMgr.sendEvnet("BattleAccounts_Knife", string.Empty);
		
		iTween.MoveTo(starWinKnifeL, iTween.Hash("position", new Vector3(-125, 55, 0),
			"islocal", true,
			"time", 0.05f,
			"easetype", iTween.EaseType.easeInQuad,
			"oncomplete", "FlyTimeBar1",
			"oncompletetarget", gameObject));
		iTween.MoveTo(starWinKnifeR, iTween.Hash("position", new Vector3(125, 55, 0),
			"islocal", true,
			"time", 0.05f,
			"easetype", iTween.EaseType.easeInQuad,
			"oncomplete", "MoveKinfeShake",
			"onCompleteParams", starWinObj,
			"oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// Takes "index,shake" and alternates two phases. With shake false, star[index] drops from
	/// scale 5 to 1 and calls back with "index+1,True". With shake true, the banner squashes to 0.7
	/// and ShakeOver sends back "index,False". Starting from "0,false" with starNumb 2, stars 0 and
	/// 1 pop in, each followed by a shake, and index 2 hides the banner.
	/// </summary>
	private void ShowStar(string idAndShake)
	{
		int id = int.Parse(idAndShake.Split(',')[0]);
		bool shake = bool.Parse(idAndShake.Split(',')[1]);
		
		if (shake)
		{
			iTween.ScaleTo(starWinObj, iTween.Hash("scale", Vector3.one * 0.7f,
				"islocal", true,
                "time", 0.07f,
                "easetype", iTween.EaseType.linear,
                "oncomplete", "ShakeOver",
                "onCompleteParams", id + "," + (!shake),
                "oncompletetarget", gameObject));
		}
		else
		{
			if (id >= starNumb)
			{
				HideWinObj(starWinObj);
			}
			else
			{
				Seed.App.game.guiMgr.sendEvnet("BattleAccounts_Star", string.Empty);
				
				star[id].transform.localScale = new Vector3(5, 5, 5);
				iTween.ScaleTo(star[id], iTween.Hash("scale", Vector3.one,
					"islocal", true,
                    "time", 0.2f,
                    "easetype", iTween.EaseType.easeInOutExpo,
                    "oncomplete", "ShowStar",
                    "onCompleteParams", (++id) + "," + (!shake),
                    "oncompletetarget", gameObject));
			}
		}
	}
	
	/// <summary>
	/// Springs the banner back, then after a 0.03 s pause passes the same message, whose flag is
	/// already false, back to ShowStar for the next star.
	/// </summary>
	private void ShakeOver(string msg)
	{
		int id = int.Parse(msg.Split(',')[0]);
		
		iTween.ScaleTo(starWinObj, iTween.Hash("scale", Vector3.one,
			"islocal", true,
            "time", 0.4f,
            "easetype", iTween.EaseType.easeOutElastic)); 
	     
		iTween.ScaleTo(waitObj, iTween.Hash("scale", Vector3.one,
			"islocal", true,
            "time", 0.03f,
            "easetype", iTween.EaseType.easeOutElastic,
            "oncomplete", "ShowStar",
            "onCompleteParams", msg,
            "oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// Slides the player's time bar to the centre over 0.3 s and starts the target bar 0.2 s later,
	/// so the two moves overlap by 0.1 s.
	/// </summary>
	private void FlyTimeBar1()
	{
		iTween.MoveTo(mineTimeObj, iTween.Hash("position", Vector3.zero,
			"islocal", true,
			"time", 0.3f,
			"easetype", iTween.EaseType.linear));
		iTween.ScaleTo(waitObj, iTween.Hash("scale", Vector3.one,
			"islocal", true,
            "time", 0.2f,
            "easetype", iTween.EaseType.linear,
            "oncomplete", "FlyTimeBar2",
            "oncompletetarget", gameObject));
	}
	
	private void FlyTimeBar2()
	{
		iTween.MoveTo(targetTimeObj, iTween.Hash("position", new Vector3(0, -45, 0),
			"islocal", true,
			"time", 0.3f,
			"easetype", iTween.EaseType.linear,
            "oncomplete", "FlyTimeBar2Wait",
            "oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// Holds for 0.3 s after the target bar arrives, then starts the star loop at index 0 in its
	/// non-shaking phase.
	/// </summary>
	private void FlyTimeBar2Wait()
	{
		iTween.ScaleTo(waitObj, iTween.Hash("scale", Vector3.one,
			"islocal", true,
            "time", 0.3f,
            "easetype", iTween.EaseType.linear,
            "oncomplete", "ShowStar",
            "onCompleteParams", "0,false",
            "oncompletetarget", gameObject));
	}
	
	private void HideWinObj(GameObject go)
	{
		// Keeps the banner on screen for 1 s before HideWinObj2 collapses it and starts the reward
		// phase.
		iTween.ScaleTo(waitObj, iTween.Hash("scale", Vector3.one,
			"islocal", true,
            "time", 1.0f,
            "easetype", iTween.EaseType.linear,
            "oncomplete", "HideWinObj2",
            "onCompleteParams", go,
            "oncompletetarget", gameObject));
	}
	
	private void HideWinObj2(GameObject go)
	{
		go.transform.localScale = Vector3.zero;
		
		ShowGiftTitle();
	}
	//starWin end
	
	public void ShowGiftTitle()
	{
		// The reward event fires before the title slides to the centre over 0.3 s; ShowGift then
		// starts from index 0.
		Seed.App.game.guiMgr.sendEvnet("BattleAccounts_Reward", string.Empty);
		
		iTween.MoveTo(giftTitleObj, iTween.Hash("position", Vector3.zero,
			"islocal", true,
			"time", 0.3f,
			"easetype", iTween.EaseType.linear,
            "oncomplete", "ShowGift",
            "onCompleteParams", 0,
            "oncompletetarget", gameObject));
	}

	/// <summary>
	/// Each tile jumps to scale 2 and eases to 1 over 0.2 s, then calls back with the next index.
	/// Once the index reaches the list count, including an empty list on the first call, the win
	/// button appears.
	/// </summary>
	private void ShowGift(int id)
	{
		if (id >= giftObjList.Count)
		{
			ShowWinButton();
		}
		else
		{
			giftObjList[id].transform.localScale = new Vector3(2, 2, 2);
			iTween.ScaleTo(giftObjList[id], iTween.Hash("scale", Vector3.one,
				"islocal", true,
                "time", 0.2f,
                "easetype", iTween.EaseType.easeInOutExpo,
                "oncomplete", "ShowGift",
                "onCompleteParams", ++id,
                "oncompletetarget", gameObject));
		}
	}
	
	private void ShowWinButton()
	{
		iTween.ScaleTo(winButtonObj, iTween.Hash("scale", Vector3.one,
			"islocal", true,
            "time", 0.2f,
            "easetype", iTween.EaseType.easeInOutExpo,
            "oncomplete", "ShowAccountsEnd",
            "oncompletetarget", gameObject));
	}
	
	private void ShowAccountsEnd()
	{
		clickLockObj.SetActive(false);
	}
	
	private void ShowLose()
	{
		// The loss banner and button scale in together over 0.75 s; the button's completion lifts
		// the click lock.
		iTween.ScaleTo(loseObj, iTween.Hash("scale", Vector3.one,
			"islocal", true,
            "time", 0.75f,
            "easetype", iTween.EaseType.linear));
		
		iTween.ScaleTo(loseButtonObj, iTween.Hash("scale", Vector3.one,
			"islocal", true,
			"time", 0.75f,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "ShowAccountsEnd",
			"oncompletetarget", gameObject));
	}
	
	public void ShowFireWork()
	{
		StartCoroutine(FireWorkPlay());
	}
	
	/// <summary>
	/// Staggers the effects: the left firework and the multi-reward effect start at once, the
	/// top-right one 0.5 s later, and the bottom one 0.3 s after that.
	/// </summary>
	private IEnumerator FireWorkPlay()
	{
		guiModel.UpCount = 0;
		leftFireWork.SetActive(true);
		multiRewardEffect.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		topRightFireWork.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		bottomFireWork.SetActive(true);
	}
	
	/// <summary>
	/// Per-reward data that Init passes field by field to BattleAccountsGiftItem.SetInfo.
	/// </summary>
	public class WinGift
	{
		public string iconName;
		public string itemName;
		public string bgName;
		public int numb;
		public int itemId;
		public bool extra;
		public bool fragmentFlag;
		public int itemType;
		public string rare;
	}
}
