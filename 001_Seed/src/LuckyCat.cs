/*
 * Shows a reward panel's counters, level bar and short effects. The setters only write labels.
 * ShowGoldEffect and ShowSoulEffect turn an emitter on, and Update turns it off after effectTime
 * seconds. CritPlay shows critObj with two chained iTween scales: from 0 to 1.2 in 0.2 s, then to
 * 1 in 0.05 s. OnComplete2 then arms critLift, so Update hides the object 0.5 s later. The
 * emitters are hidden from the inspector, so they have to be assigned from code before the effects
 * are used.
 */
using UnityEngine;
using ProtoBuf;

public class LuckyCat : MonoBehaviour {

	public UILabel moneyPLab;
	public UILabel moneyNLab;
	public UILabel soulPLab;
	public UILabel soulNLab;
	public UILabel tipsLab;
	public UILabel critTip;

	public UISprite barSpr;
	/// <summary>
	/// This is the bar width in pixels at full experience.
	/// </summary>
	private float barMaxl = 242f;
	public UILabel expLab;
	public UILabel lvLab;

	public UILabel giftCoinNumbLab;
	
	public Transform lvMaxTra;
	public Transform lvUnMaxTra;

	[HideInInspector]
	public ParticleEmitter goldEmitter;
	private float goldEmitterTime = 0;
	[HideInInspector]
	public ParticleEmitter soulEmitter;
	private float soulEmitterTime = 0;


	public GameObject critObj;
	public UILabel critNum;

	private float effectTime = 1;
	/// <summary>
	/// A value of -1 or below means no hide is pending.
	/// </summary>
	private float critLift = -1;
	
	public static LuckyCat Instance = null;
	
	void Awake()
	{
		Instance = this;
	}
	
	void Update()
	{
		if(goldEmitterTime > 0){
			goldEmitterTime -= Time.deltaTime;
			if(goldEmitterTime <= 0){
				goldEmitter.emit = false;
			}
		}
		if(soulEmitterTime > 0){
			soulEmitterTime -= Time.deltaTime;
			if(soulEmitterTime <= 0){
				soulEmitter.emit = false;
			}
		}
		if(critLift > 0){
			critLift -= Time.deltaTime;
			if(critLift <= 0){
				critObj.transform.localScale = Vector3.zero;
			}
		}
	
	}
	
	public void SetMoneyInfo(string pay, int time, string crit){
		moneyPLab.text = pay;
		moneyNLab.text = time.ToString ();
		critTip.text = crit;
		
	}
	
	public void SetSoulInfo(int pay, int time){
		soulPLab.text = pay.ToString();
		soulNLab.text = time.ToString();
		
	}

	public void SetBarInfo(int lv, int exp, int  expMax, string tip, int giftNumb, bool lvMax){
		lvLab.text = "LV."+lv.ToString ();
		tipsLab.text = tip;
		if(!lvMax){
			lvUnMaxTra.localScale = Vector3.one;
			lvMaxTra.localScale = Vector3.zero;
			expLab.text = exp.ToString () + " / " + expMax.ToString ();
			// For example, exp 50 and expMax 200 give 0.25 × 242 = 60.5, which is truncated to a
			// width of 60.
			float temp = (float)exp / (float)expMax * barMaxl;
			barSpr.width = (int)temp;
			giftCoinNumbLab.text = giftNumb.ToString ();
		}else{
			lvUnMaxTra.localScale = Vector3.zero;
			lvMaxTra.localScale = Vector3.one;
		}
	}

	public void ShowGoldEffect(){
		goldEmitter.emit = true;
		goldEmitterTime = effectTime;
	}
	
	public void ShowSoulEffect(){
		soulEmitter.emit = true;
		soulEmitterTime = effectTime;
	}

	public void CritPlay(int num){

		critNum.text = num.ToString ();
		critObj.transform.localScale = Vector3.zero;
		// iTween finds "OnComplete1" by name on this gameObject, so the private method names must
		// match these strings.
		iTween.ScaleTo(critObj, iTween.Hash("scale", new Vector3(1.2F, 1.2f, 1f), "time", 0.2F,"islocal", true, "oncomplete","OnComplete1", "oncompletetarget",this.gameObject));
	}
	private void OnComplete1 () {
		iTween.ScaleTo(critObj, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.05F,"islocal", true,"oncomplete","OnComplete2", "oncompletetarget",this.gameObject));
	}
	
	private void OnComplete2 () {
		critLift = 0.5f;
	}
}
