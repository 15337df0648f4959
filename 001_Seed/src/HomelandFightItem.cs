/*
 * Plays one pet's attack-and-hit animation in a homeland fight. The attacking slot raises and
 * lunges its pet icon, spawns an attack effect, then tells its paired enemy slot to take the hit.
 * The enemy slot shows dodge or damage popups, a red overlay, a shake and a lower HP bar. Each
 * step starts the next one by method name, through iTween oncomplete callbacks or the timeLater
 * coroutine, so renaming a step breaks the chain. setEnemyFightItem must be called before
 * startAttack, and the last step sets HomelandFight.Instance.attackOver.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 * 0126-家园--战斗-方格
 * */
public class HomelandFightItem : MonoBehaviour {
	
	public HomelandPetItem petItem;
	public UILabel petName;
	public UISlider bloodSlider;
	public UISprite redCustom;
	public UISprite greyCustom;
	public UILabel bloodDamage;
	public UILabel stateDodge;
	public UILabel stateCritical;
	public GameObject AttackEffect;
	public GUIModel attackModel;
	public GameObject DamageEffect;
	public GUIModel damageModel;
	/// <summary>
	/// Sets the direction of movement: own pets lunge toward +x and shake toward -x, and enemy pets
	/// do the opposite.
	/// </summary>
	public bool isMyPet = true;//是否是自己的宠物
	
	private float maxBlood;
	private float currentBlood;
	private HomelandFightItem enemyFightItem;
	private bool isRed = false;
	private int attackDamage;//伤害
	private bool isDodge;//是否闪避
	private bool isCritical;//是否暴击
	/// <summary>
	/// Vector3.one marks the position as not yet captured, so the first shakeIcon call records the
	/// icon's resting position.
	/// </summary>
	private Vector3 originalPosition = Vector3.one;//图标的原始位置
	private GameObject attackObj;//攻击特效
	private GameObject damageObj;//受伤特效
	/// <summary>
	/// Popups are kept oldest first, so destroyFightInfo always removes index 0.
	/// </summary>
	private List<GameObject> infoList = new List<GameObject>();//提示信息列表
	
	public void setEnemyFightItem(HomelandFightItem enemyItem){
		enemyFightItem = enemyItem;
	}
	
	//开始攻击//伤害//闪避//暴击
	public void startAttack(int hurt,bool dodge,bool critical){
		// The hit values are stored because they reach the enemy only in attackEffect, about 1
		// second later.
		attackDamage = hurt;
		isDodge = dodge;
		isCritical = critical;
		atackMoveUp();
	}

	//攻击上移
	private void atackMoveUp(){
		// Timeline: the icon rises 100 units over 0.2s. The ±20 x lunge starts at 0.5s and ends at
		// 0.65s. For example, my pet at x=0 goes to x=20.
		float _y = petItem.gameObject.transform.localPosition.y+100;
		float _x;
		if(isMyPet){
			_x = petItem.gameObject.transform.localPosition.x+20;
		}else{
			_x = petItem.gameObject.transform.localPosition.x-20;
		}
		//Y轴
		iTween.MoveTo(petItem.gameObject, iTween.Hash("y", _y, "islocal", true,
		                                              "time",0.2f,
		                                              "easetype",iTween.EaseType.linear,
		                                              "oncomplete","moveUpOver",
		                                              "oncompletetarget",gameObject));
		//X轴
		iTween.MoveTo(petItem.gameObject, iTween.Hash("x", _x, "islocal", true,
		                                              "delay",0.5f,
		                                              "time",0.15f,
		                                              "easetype",iTween.EaseType.easeOutCubic));
	}

	//移动完毕，释放攻击 
	private void moveUpOver(){
		// moveUpOver fires at 0.2s, so the attack effect appears at 0.5s, the same moment the x
		// lunge starts.
		StartCoroutine(timeLater(0.3f, "showAttackEffect")); 
	}
	
	//显示攻击特效
	private void showAttackEffect(){
		attackModel.UpCount = 0;
		// Clones the template under its own parent and keeps a reference so attackOver can destroy
		// the clone.
		attackObj = Instantiate(AttackEffect) as GameObject;
		attackObj.transform.parent = AttackEffect.transform.parent;
		attackObj.transform.localPosition = Vector3.zero;
		attackObj.transform.localRotation = Quaternion.identity;
		attackObj.transform.localScale = Vector3.one;
		attackObj.SetActive(true);
		StartCoroutine(timeLater(0.5f,"attackEffect"));
	}
	
	//攻击特效
	private void attackEffect(){
		//释放特效接触动作
		enemyFightItem.beAttack(attackDamage,isDodge,isCritical);
		float _x;
		if(isMyPet){
			// Reverses the lunge from atackMoveUp using the current x. The earlier 0.15s tween
			// finished at 0.65s, so the net x offset returns to zero.
			_x = petItem.gameObject.transform.localPosition.x-20;
		}else{
			_x = petItem.gameObject.transform.localPosition.x+20;
		}
		//X轴
		iTween.MoveTo(petItem.gameObject, iTween.Hash("x", _x, "islocal", true,
		                                              "time",0.15f,
		                                              "easetype",iTween.EaseType.easeInCubic));
		StartCoroutine(timeLater(0.3f,"atackMoveDown"));
	}
	
	//攻击下移
	private void atackMoveDown(){
		// Subtracts 100 from the current y, undoing the rise.
		float _y = petItem.gameObject.transform.localPosition.y-100;
		//Y轴
		iTween.MoveTo(petItem.gameObject, iTween.Hash("y", _y, "islocal", true,
		                                              "time",0.2f,
		                                              "easetype",iTween.EaseType.easeOutCubic,
		                                              "oncomplete","attackOver",
		                                              "oncompletetarget",gameObject));
	}
	
	//攻击结束 
	private void attackOver(){
		// Runs at about 1.5s. The attacker removes its own effect and the enemy's damage effect
		// before signalling the fight manager.
		Destroy(attackObj);
		attackObj = null;
		enemyFightItem.clearDamageEffect();
		HomelandFight.Instance.attackOver = true;
	}

	//清理受伤特效
	public void clearDamageEffect(){
		Destroy(damageObj);
		damageObj = null;
	}

	//受到攻击//伤害//闪避//暴击
	private void beAttack(int hurt,bool dodge,bool critical){
		// A dodge shows only the popup and a shake, and HP is left unchanged.
		if(dodge){//闪避
			showFightInfo(stateDodge.gameObject);
			shakeIcon();
		}else{//未闪避
			//受伤特效
			damageModel.UpCount = 0;
			damageObj = Instantiate(DamageEffect) as GameObject;
			damageObj.transform.parent = DamageEffect.transform.parent;
			damageObj.transform.localPosition = Vector3.zero;
			damageObj.transform.localRotation = Quaternion.identity;
			damageObj.transform.localScale = Vector3.one;
			damageObj.SetActive(true);
			if(critical){//暴击
				showFightInfo(stateCritical.gameObject);
			}
			//伤害值
			setDamage(hurt);
			// setDamage has already written "-N" into the template, so this clone copies the new
			// text.
			showFightInfo(bloodDamage.gameObject);
			//红色蒙版
			showRedCustom();
			shakeIcon();
			// The grey overlay check waits 0.2s and does nothing unless HP reached zero.
			StartCoroutine(timeLater(0.2f,"showGreyCustom"));
		}
	}
	
	//显示战斗信息
	private void showFightInfo(GameObject obj){
		// Clones the template so overlapping popups animate on their own while the template stays
		// in place.
		GameObject _obj = Instantiate(obj) as GameObject;
		_obj.transform.parent = obj.transform.parent;
		_obj.transform.localScale = obj.transform.localScale;
		_obj.transform.localPosition = obj.transform.localPosition;
		_obj.transform.localRotation = obj.transform.localRotation;
		_obj.SetActive(true);
		infoList.Add(_obj);
		// The popup scales to 1.5 over 0.15s and back to 1 over the next 0.15s. From 0.3s it then
		// rises 80 units and fades over 0.5s.
		float _y = obj.transform.localPosition.y+80;
		//放大
		iTween.ScaleTo(_obj,iTween.Hash("x",1.5f,"y",1.5f,
		                              "islocal", true,
		                              "time",0.15f,
		                              "easetype",iTween.EaseType.linear));
		//缩小
		iTween.ScaleTo (_obj, iTween.Hash("x",1f,"y",1f,
		                              "islocal", true,
		                              "delay",0.15f,
		                              "time",0.15f,
		                              "easetype",iTween.EaseType.linear));
		iTween.MoveTo(_obj, iTween.Hash("y", _y, "islocal", true,
		                                              "delay",0.3f,
		                                              "time",0.5f,
		                                              "easetype",iTween.EaseType.easeOutCirc));
		_obj.GetComponent<TweenAlpha>().duration = 0.5f;
		_obj.GetComponent<TweenAlpha>().delay = 0.3f;
		_obj.GetComponent<TweenAlpha>().enabled = true;
	}
	
	//减少血量
	private void setDamage(int damage){
		// Example: HP 300 with damage 120 leaves 180, and the bar shows 0.6 if the maximum is 300.
		// HP is clamped at 0, never below.
		bloodDamage.text = "-"+damage;
		currentBlood -= damage;
		if(currentBlood<=0){
			currentBlood = 0;
		}
		setBloodProgress(currentBlood);
	}
	
	//设置血量
	private void setBloodProgress(float current){
		// Converts HP to the slider's 0–1 range. maxBlood starts at 0 until setMaxBlood raises it.
		float _value = current/maxBlood;
		bloodSlider.value = _value;
	}
	
	//显示红色蒙版
	private void showRedCustom (){
		TweenAlpha redAlpha = redCustom.GetComponent<TweenAlpha>();
		redAlpha.Reset();
		redAlpha.duration = 0.3f;
		redAlpha.delay = 0;
		redAlpha.from = 0;
		redAlpha.to = 0.5f;
		redAlpha.enabled = true;
		// Records that the overlay is visible so that closeRedCustom only fades out after a show.
		isRed = true;
	}
	
	//隐藏红色蒙版
	public void closeRedCustom(){
		// Without this guard, the fade from 0.5 to 0 would flash an overlay that was never shown.
		if(!isRed){
			return;
		}
		TweenAlpha redAlpha = redCustom.GetComponent<TweenAlpha>();
		redAlpha.Reset();
		redAlpha.duration = 0.3f;
		redAlpha.delay = 0;
		redAlpha.from = 0.5f;
		redAlpha.to = 0;
		redAlpha.enabled = true;
		isRed = false;
	}
	
	//震动图标
	private void shakeIcon(){
		if(originalPosition==Vector3.one){
			originalPosition = petItem.gameObject.transform.localPosition;
		}
		// Example: with a rest x of 100, my pet moves to 85, then returns to 100 after 0.15s.
		Vector3 targetPostion = originalPosition;
		if(isMyPet){
			targetPostion += new Vector3(-15f,0,0);
		}else{
			targetPostion += new Vector3(15f,0,0);
		}
		iTween.MoveTo(petItem.gameObject, iTween.Hash("position", targetPostion, "islocal", true,
		                                              "time",0.15f,
		                                              "easetype",iTween.EaseType.linear));
		//原始位置
		iTween.MoveTo (petItem.gameObject, iTween.Hash("position",originalPosition,"islocal", true,
		                                              "delay",0.15f,
		                                              "time",0.15f,
		                                              "easetype",iTween.EaseType.linear));
	}
	
	//显示灰色蒙版
	private void showGreyCustom(){
		if(currentBlood>0){
			return;
		}
		greyCustom.gameObject.SetActive(true);
	}
	
	//设置自己宠物数据 data:{0:petId,1:icon,2:quality,3:name}
	public void setMyPetItemInfo(int id,string icon,string quality,string name){
		petItem.SetPetId(id);
		petItem.SetPetIcon(icon);
		petItem.SetPetQuality(quality);
		petItem.SetPetStatus(-1);
		petName.text= name;
	}

	//设置宠物的最大血量
	public void setMaxBlood(float max){
		// Only ever raises the maximum. For example, calling with 500 and then 300 keeps 500, and
		// the second call does not reset current HP.
		if(maxBlood<max){
			maxBlood = max;
			currentBlood = max;
		}
	}
	
	//清除掉最早的一个提示信息
	public void destroyFightInfo(){
		// Does nothing when no popup is queued.
		if(infoList.Count>0){
			Destroy(infoList[0]);
			infoList.RemoveAt(0);
		}
	}
	
	private IEnumerator timeLater(float time,string functionName){
		yield return new WaitForSeconds(time);
		// DontRequireReceiver means a misspelled step name is silently ignored and the sequence
		// simply stops.
		SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
	}
}
