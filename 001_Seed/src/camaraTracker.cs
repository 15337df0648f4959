/*
 * Drives the camera of a character-creation and login scene that shows four preview models. Start
 * caches each model's starting pose, loops its "breath" animation and sets up the background
 * music, and InitScene later switches between the creation layout and the hidden-model login pose.
 * Selecting a model (through the UI or the Q/W/E/R keys in Update) moves the camera along an
 * iTween path and plays the model's "xuanren" clip. The next selection first calls CharactorBack,
 * which plays "xuanren_back" and runs the matching return path. Update aims the camera, counts
 * down a selection lock and restarts "breath" on any model whose clip has ended. ShowRole builds a
 * single avatar from a role's equipment and places it where SetSelect places the preview models.
 */
using UnityEngine;


public class camaraTracker : MonoBehaviour
{
	public string pathName;
	public iTween.EaseType easeType;
	/// <summary>
	/// Duration of the return paths that CharactorBack runs.
	/// </summary>
	public float selectTime;
	/// <summary>
	/// Duration of the "all" path that PlayEnterScene runs.
	/// </summary>
	public float enterTime;
	/// <summary>
	/// Point that Update turns the camera toward every frame, but only while lookatGo is non-null.
	/// </summary>
	public Vector3 lookatPos = Vector3.zero;

	public GameObject houGameObject;
	public GameObject huGameObject;
	public GameObject tuGameObject;
	public GameObject niuGameObject;
	public GameObject sceneGameObject;
	public GameObject lookatGo;
    public GameObject houchuxianSound;
    public GameObject houtuichangSound;
    public GameObject huchuxianSound;
    public GameObject hutuichangSound;
    public GameObject tuchuxianSound;
    public GameObject tutuichangSound;

	/// <summary>
	/// 0 after InitScene(1), otherwise 1 to 4 for the model last chosen by SelectCharactor;
	/// CharactorBack reads it to decide which model to send back.
	/// </summary>
	public int currentType;
	public int lastType;
	public bool isSelect = false;
	/// <summary>
	/// Set once a model has played "xuanren", so the next selection plays the return sequence
	/// first.
	/// </summary>
	public bool isNeedBack = false;
	/// <summary>
	/// Animation state of the latest selection step; CharactorBack does nothing while it is null,
	/// and Update overwrites it with "breath" whenever a model's clip ends.
	/// </summary>
	public AnimationState currentState;

	/// <summary>
	/// Starting poses captured in Start, restored by InitScene(1) and by CharactorBack(true).
	/// </summary>
	private Vector3 houPos;
	private Vector3 huPos;
	private Vector3 tuPos;
	private Vector3 niuPos;

	private Quaternion houQuat;
	private Quaternion huQuat;
	private Quaternion tuQuat;
	private Quaternion niuQuat;

	/// <summary>
	/// Spot used by SetSelect and ShowRole for the single displayed model.
	/// </summary>
	private Vector3 selectPos = new Vector3(0.14f, -0.54f, 2.6f);
	/// <summary>
	/// Camera pose for the login layout, applied by the else branch of InitScene.
	/// </summary>
	private Vector3 cameraPos = new Vector3(0, 1.5f, 5.6f);
	private Vector3 cameraAngle = new Vector3(14.97251f, 180, 0);

	/// <summary>
	/// Model shown by the previous SetSelect call, hidden again on the next one.
	/// </summary>
	private GameObject lastGameObject;
	/// <summary>
	/// Selection lock: SelectCharactor sets the maximum to 2.6, and Update advances lockTime until
	/// it reaches the maximum and then zeroes both.
	/// </summary>
	private float lockTimeMax = 0;
	private float lockTime = 0;

	public Seed.Model charactor;
	public static camaraTracker Instance = null;

	void Start()
	{
		// Static handle to the most recently started instance.
		Instance = this;

		//初始化动画，和位置
		houGameObject.animation.playAutomatically = false;
		houGameObject.animation["breath"].wrapMode = WrapMode.Loop;
		houGameObject.animation.Play("breath");

		huGameObject.animation.playAutomatically = false;
		huGameObject.animation["breath"].wrapMode = WrapMode.Loop;
		huGameObject.animation.Play("breath");

		tuGameObject.animation.playAutomatically = false;
		tuGameObject.animation["breath"].wrapMode = WrapMode.Loop;
		tuGameObject.animation.Play("breath");

		niuGameObject.animation.playAutomatically = false;
		niuGameObject.animation["breath"].wrapMode = WrapMode.Loop;
		niuGameObject.animation.Play("breath");

		houPos = houGameObject.transform.position;
		huPos = huGameObject.transform.position;
		tuPos = tuGameObject.transform.position;
		niuPos = niuGameObject.transform.position;

		houQuat = houGameObject.transform.rotation;
		huQuat = huGameObject.transform.rotation;
		tuQuat = tuGameObject.transform.rotation;
		niuQuat = niuGameObject.transform.rotation;

		lockTimeMax = 0;
		lockTime = 0;

		// SelectCharactor, MoveComplete, CharactorBack and ShowRole look up the AudioSource on
		// this object and stop or play it.
		gameObject.AddComponent<AudioSource>();

		CreateCharacterSceneSound();
	}
	
	#region 设置场景
	/// <summary>
	/// type  1为创角场景 否则为登录场景
	/// </summary>
	/// <param name="type"></param>
	public void InitScene(int type)
	{
		// Creation layout: reactivates the models, restores their cached poses, switches their
		// effects off and clears all selection state, so any type from 1 to 4 passes the same-type
		// check in SelectCharactor.
		if (type == 1)
		{
			houGameObject.SetActive(true);
			huGameObject.SetActive(true);
			tuGameObject.SetActive(true);
			niuGameObject.SetActive(true);

			houGameObject.animation.playAutomatically = false;
			houGameObject.animation["breath"].wrapMode = WrapMode.Loop;
			houGameObject.animation.Play("breath");
			
			huGameObject.animation.playAutomatically = false;
			huGameObject.animation["breath"].wrapMode = WrapMode.Loop;
			huGameObject.animation.Play("breath");
			
			tuGameObject.animation.playAutomatically = false;
			tuGameObject.animation["breath"].wrapMode = WrapMode.Loop;
			tuGameObject.animation.Play("breath");
			
			niuGameObject.animation.playAutomatically = false;
			niuGameObject.animation["breath"].wrapMode = WrapMode.Loop;
			niuGameObject.animation.Play("breath");

			houGameObject.transform.position = houPos;
			huGameObject.transform.position = huPos;
			tuGameObject.transform.position = tuPos;
			niuGameObject.transform.position = niuPos;

			houGameObject.transform.rotation = houQuat;
			huGameObject.transform.rotation = huQuat;
			tuGameObject.transform.rotation = tuQuat;
			niuGameObject.transform.rotation = niuQuat;

			PlayEffect(houGameObject, false);
			PlayEffect(huGameObject, false);
			PlayEffect(niuGameObject, false);
			PlayEffect(tuGameObject, false);

			currentType = 0;
			isSelect = false;
			isNeedBack = false;
			currentState = null;
			lockTimeMax = 0;
			lockTime = 0;
			lookatPos = Vector3.zero;
			SetSoundVolume(type);
		}
		else
		{
			// Login layout: hides and stops the models, cancels every tween on the camera so no
			// path move competes with the 0.5 s move to cameraPos, and snaps the rotation at once.
			houGameObject.SetActive(false);
			houGameObject.animation.Stop();

			huGameObject.SetActive(false);
			huGameObject.animation.Stop();

			tuGameObject.SetActive(false);
			tuGameObject.animation.Stop();

			niuGameObject.SetActive(false);
			niuGameObject.animation.Stop();

			iTween.Stop(gameObject, true);

			iTween.MoveTo(gameObject, cameraPos, 0.5f);
			gameObject.transform.eulerAngles = cameraAngle;
			lookatPos = Vector3.zero;
			SetSoundVolume(type);
		}
	}

	public void CreateCharacterSceneSound()
	{
		//背景音乐
		if (Seed.App.game.localUserData.isOpenBgMusic)
		{
			// Instantiates the prefab named by the "loginsound" config entry and disables its own
			// AudioSource, using it only as a carrier for the clip handed to the "main" object's
			// looping source.
			string resKey = SysDef.GetConfig ("loginsound");
			GameObject backmusicGO =  Seed.App.game.resMgr.Instantiate(resKey, false) as GameObject;
			if (null != backmusicGO)
			{
				backmusicGO.GetComponent<AudioSource>().enabled = false;
				AudioClip backclip = backmusicGO.GetComponent<AudioSource>().clip;
				AudioSource bgsound = GameObject.Find ("main").GetComponent <AudioSource>() as AudioSource;
				bgsound.clip = backclip;
				bgsound.loop = true;
				bgsound.volume = 1;

				// Only an enabled source is switched off and on again; a disabled one keeps the
				// new clip but stays off.
				if (bgsound.enabled) {
					bgsound.enabled = false;
					bgsound.enabled = true;
				}
			}
		}
	}

	/// <summary>
	/// Both branches fade the "main" AudioSource to volume 1 and pitch 1 over 3 seconds; nothing
	/// happens while background music is turned off.
	/// </summary>
	public void SetSoundVolume(int type)
	{
		if (Seed.App.game.localUserData.isOpenBgMusic)
		{
			AudioSource bgsound = null;
			if (type == 1)
			{
				bgsound = GameObject.Find ("main").GetComponent <AudioSource>() as AudioSource;
				iTween.AudioTo(bgsound.gameObject, 1f, 1, 3f);
			}
			else
			{
				bgsound = GameObject.Find ("main").GetComponent <AudioSource>() as AudioSource;
				iTween.AudioTo(bgsound.gameObject, 1f, 1, 3f);
			}
		}
	}
	
	#endregion

	#region 枷锁
	/// <summary>
	/// Forwards to the model's xuanren_effect component; a null object or a missing component makes
	/// this a no-op, and PlayEffectBack below follows the same rule.
	/// </summary>
	public void PlayEffect(GameObject go, bool flag)
	{
		if (go != null)
		{
			xuanren_effect e = go.GetComponent<xuanren_effect>();
			if (e != null)
			{
				e.PlayEffect(flag);
			}
		}
	}

	public void PlayEffectBack(GameObject go, bool flag)
	{
		if (go != null)
		{
			xuanren_effect e = go.GetComponent<xuanren_effect>();
			if (e != null)
			{
				e.PlayEffectBack(flag);
			}
		}
	}
	#endregion

	#region 设置选中
	/// <summary>
	/// 播放前景动画
	/// </summary>
	public void SetSelect(int type)
	{
		// Only one model is shown at a time: the previous one is hidden first. A type outside 1 to
		// 4 hides it without showing another one, and lastGameObject keeps its old value.
		if (lastGameObject != null)
		{
			lastGameObject.SetActive(false);
		}
		if (type == 1)
		{
			houGameObject.SetActive(true);
			PlayEffect(houGameObject, false);
			houGameObject.transform.position = selectPos;
			houGameObject.transform.eulerAngles = Vector3.zero;
			lastGameObject = houGameObject;
			houGameObject.animation["breath"].wrapMode = WrapMode.Loop;
			houGameObject.animation.Play("breath");
		}
		else if (type == 2)
		{
			huGameObject.SetActive(true);
			PlayEffect(huGameObject, false);
			huGameObject.transform.position = selectPos;
			huGameObject.transform.eulerAngles = Vector3.zero;
			lastGameObject = huGameObject;
			huGameObject.animation["breath"].wrapMode = WrapMode.Loop;
			huGameObject.animation.Play("breath");
		}
		else if (type == 3)
		{
			tuGameObject.SetActive(true);
			PlayEffect(tuGameObject, false);
			tuGameObject.transform.position = selectPos;
			tuGameObject.transform.eulerAngles = Vector3.zero;
			lastGameObject = tuGameObject;
			tuGameObject.animation["breath"].wrapMode = WrapMode.Loop;
			tuGameObject.animation.Play("breath");
		}
		else if (type == 4)
		{
			niuGameObject.SetActive(true);
			PlayEffect(niuGameObject, false);
			niuGameObject.transform.position = selectPos;
			niuGameObject.transform.eulerAngles = Vector3.zero;
			lastGameObject = niuGameObject;
			niuGameObject.animation["breath"].wrapMode = WrapMode.Loop;
			niuGameObject.animation.Play("breath");
		}
	}
	#endregion

	#region 创角镜头移动
	public void PlayEnterScene()
	{
		// The completion callback is empty. Setting lookatGo enables the per-frame LookAt, which
		// still aims at lookatPos rather than at the scene object.
		iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("all"), "time", enterTime, "easeType", easeType, "onComplete", "EnterSceneComplete", "onCompleteTarget", gameObject));
		lookatGo = sceneGameObject;
	}

	void EnterSceneComplete()
	{
	}

	/// <summary>
	/// iTween calls this when a selection path ends; it acts only while roleState is 3.
	/// </summary>
	void MoveComplete()
	{		
		if (Seed.App.game.gameStartFlow.getRoleFlow.roleState != 3)
		{
			return;
		}
		// Every tab is drawn in its active form here, not only the one for currentType.
		for (int i = 0; i < CreateCharacter.Instance.uiTabGroup.Items.Length; i++)
		{
			CreateCharacter.Instance.uiTabGroup.Items[i].ActiveTap.localScale = Vector3.one;
			CreateCharacter.Instance.uiTabGroup.Items[i].DisActiveTap.localScale = Vector3.zero;
		}

		//为音效添加
		if (Seed.App.game.localUserData.isOpenGameMusic)
		{
			string soundids = SysDef.GetConfig ("CallSound");
			AudioSource sound = gameObject.GetComponent<AudioSource>();
			if (null != sound)
			{
				AudioClip clip = null;
				// "CallSound" holds one comma-separated group per model in order 1 to 4, and each
				// group is split on '|'. For example, "s1|s2,s3,s4,s5" with currentType 1 gives
				// ["s1","s2"], and Random.Range(0, 2) picks index 0 or 1 because its upper bound
				// is exclusive. At least four groups are required, otherwise no sound plays.
				string[] singles = soundids.Split (',');
				string[] only = null;

				if (singles.Length > 3)
				{
					switch(currentType)
					{
					case 1:
						only = singles[0].Split ('|');
						break;
					case 2:
						only = singles[1].Split ('|');
						break;
					case 3:
						only = singles[2].Split ('|');
						break;
					case 4:
						only = singles[3].Split ('|');
						break;
					}
					//立即播放
				    Seed.App.game.sceneMgr.soundManager.PlaySoundbychance(only[Random.Range(0, only.Length)], 100);
				}
			}
		}
	}

	void BackComplete()
	{
	}


	/// <summary>
	///  点击角色
	/// </summary>
	/// <param name="type"></param>
	public void SelectCharactor(int type)
	{
		// The displayed avatar is destroyed before any early return, so even a repeated or locked
		// click removes it.
		if (charactor != null)
		{
			charactor.DestroyModel();
		    charactor = null;
		}

		if (type == currentType)
		{
			return;
		}
		AudioSource sound = gameObject.GetComponent<AudioSource>();
		if (null != sound)
		{
			sound.Stop ();
		}

		//防止时钟丢失
		if (lockTime != 0)
		{
			return;
		}

		//切换Tab按钮
		for (int i = 0; i < CreateCharacter.Instance.uiTabGroup.Items.Length; i++)
		{
			// The tab at index type - 1 becomes active; for example, type 3 activates Items[2] and
			// shows the other tabs inactive.
			if (i != type - 1)
			{
				CreateCharacter.Instance.uiTabGroup.Items[i].ActiveTap.localScale = Vector3.zero;
				CreateCharacter.Instance.uiTabGroup.Items[i].Effect.enabled = false;
				CreateCharacter.Instance.uiTabGroup.Items[i].DisActiveTap.localScale = Vector3.one;
			}
			else
			{
				CreateCharacter.Instance.uiTabGroup.Items[i].ActiveTap.localScale = Vector3.one;
				CreateCharacter.Instance.uiTabGroup.Items[i].Effect.enabled = true;
				CreateCharacter.Instance.uiTabGroup.Items[i].DisActiveTap.localScale = Vector3.zero;
			}
		}

		// A model still playing its return clip blocks the selection, although the tabs were
		// already switched above.
		switch (type)
		{
		case 1: //厚德
			if (houGameObject.animation["xuanren_back"].enabled)
			{
				return;
			}
			break;
		case 2:
			if (huGameObject.animation["xuanren_back"].enabled)
			{
				return;
			}
			break;
		case 3:
			if (tuGameObject.animation["xuanren_back"].enabled)
			{
				return;
			}
			break;
		case 4:
			if (niuGameObject.animation["xuanren_back"].enabled)
			{
				return;
			}
			break;
		}

		// CharactorBack must run before currentType changes, because it uses currentType to find
		// the model that is leaving.
		if (isNeedBack)
		{
			CharactorBack();
			isNeedBack = false;
		}

		isSelect = true;
		lastType = currentType;
		currentType = type;

		// Each case runs a 1 s camera path whose completion calls MoveComplete, aims at the
		// model's position, plays "xuanren" once (Update puts "breath" back when it ends) and
		// starts the 2.6 s lock.
		switch (type)
		{
		case 1: //厚德
			iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("hou"), "time", 1f, "easeType", easeType, "onComplete", "MoveComplete", "onCompleteTarget", gameObject));
			lookatGo = houGameObject;
			lookatPos = houGameObject.transform.position;
			currentState = houGameObject.animation["xuanren"];
			currentState.wrapMode = WrapMode.Once;
			houGameObject.animation.Play ("xuanren");
			PlayEffect(houGameObject, true);
			isNeedBack = true;
			lockTimeMax = 2.6f;
			break;
		case 2: //守御
			iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("hu"), "time", 1f, "easeType", easeType, "onComplete", "MoveComplete", "onCompleteTarget", gameObject));
			lookatGo = huGameObject;
			lookatPos = huGameObject.transform.position;
			currentState = huGameObject.animation["xuanren"];
			currentState.wrapMode = WrapMode.Once;
			huGameObject.animation.Play ("xuanren");
			PlayEffect(huGameObject, true);
			PlayEffectBack(huGameObject, false);
			isNeedBack = true;
			lockTimeMax = 2.6f;
			break;
		case 3: //力量		
			iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("tu"), "time", 1f, "easeType", easeType, "onComplete", "MoveComplete", "onCompleteTarget", gameObject));
			lookatGo = tuGameObject;
			lookatPos = tuGameObject.transform.position;
			currentState = tuGameObject.animation["xuanren"];
			currentState.wrapMode = WrapMode.Once;
			tuGameObject.animation.Play ("xuanren");
			PlayEffect(tuGameObject, true);
			PlayEffectBack(tuGameObject, false);
			isNeedBack = true;
			lockTimeMax = 2.6f;
			break;
		case 4: //玄德
			iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("niu"), "time", 1f, "easeType", easeType, "onComplete", "MoveComplete", "onCompleteTarget", gameObject));
			lookatGo = niuGameObject;
			lookatPos = niuGameObject.transform.position;
			currentState = niuGameObject.animation["xuanren"];
			currentState.wrapMode = WrapMode.Once;
			niuGameObject.animation.Play ("xuanren");
			PlayEffect(niuGameObject, true);
			PlayEffectBack(niuGameObject, false);
			isNeedBack = true;
			lockTimeMax = 2.6f;
			break;
		default:
			Seed.Debuger.LogError("Select type is not suprrot");
			break;
		}
	}

	void PlayAnimation(string name, GameObject go)
	{
	}

	/// <summary>
	/// Sends the currently selected model back. With reset it snaps the model to its cached pose
	/// and stops the model's own AudioSource; without reset it runs the "…2" camera path and plays
	/// "xuanren_back" once.
	/// </summary>
	public void CharactorBack(bool reset = false)
	{
		AudioSource ausource = gameObject.GetComponent<AudioSource>();
		if (null != ausource)
		{
			ausource.Stop();
		}
		// Nothing has been selected since InitScene(1) cleared the state, so there is nothing to
		// undo.
		if (currentState == null)
		{
			return;
		}

		// Stops only the camera's move tweens, so a selection path still in progress does not
		// fight the return path.
		iTween.Stop (gameObject, "mov", true);

		switch (currentType)
		{
		case 1:
				houGameObject.animation.Stop();
				// The selection clip may have displaced the root bone, so the displacement is
				// folded into the object's position before the next clip or the reset pose.
				setAniPos(houGameObject);

				if (reset)
				{
	                
					houGameObject.transform.position = houPos;
					houGameObject.transform.rotation = houQuat;
					PlayEffect(houGameObject, false);

					AudioSource soundSource = houGameObject.GetComponent<AudioSource>();
					soundSource.Stop();
				}
				else
				{
					iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("hou2"), "time", selectTime, "easeType", easeType, "onComplete", "BackComplete", "onCompleteTarget", gameObject));
					currentState = houGameObject.animation["xuanren_back"];
					currentState.wrapMode = WrapMode.Once;
					houGameObject.animation.Play ("xuanren_back");
					PlayEffect(houGameObject, false);
				}

			break;
		case 2:
				huGameObject.animation.Stop();
				setAniPos(huGameObject);

				if (reset)
				{
					huGameObject.transform.position = huPos;
					huGameObject.transform.rotation = huQuat;
					PlayEffect(huGameObject, false);
					
					AudioSource soundSource = huGameObject.GetComponent<AudioSource>();
					soundSource.Stop();
				}
				else
				{
					iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("hu2"), "time", selectTime, "easeType", easeType, "onComplete", "BackComplete", "onCompleteTarget", gameObject));
					currentState = huGameObject.animation["xuanren_back"];
					currentState.wrapMode = WrapMode.Once;
					huGameObject.animation.Play ("xuanren_back");
					PlayEffect(huGameObject, false);
					PlayEffectBack(huGameObject, true);
				}

			break;
		case 3:
				tuGameObject.animation.Stop();
				setAniPos(tuGameObject);

				if (reset)
				{
					tuGameObject.transform.position = tuPos;
					tuGameObject.transform.rotation = tuQuat;
					PlayEffect(tuGameObject, false);
					
					AudioSource soundSource = tuGameObject.GetComponent<AudioSource>();
					soundSource.Stop();
				}
				else
				{
					iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("tu2"), "time", selectTime, "easeType", easeType, "onComplete", "BackComplete", "onCompleteTarget", gameObject));
					currentState = tuGameObject.animation["xuanren_back"];
					currentState.wrapMode = WrapMode.Once;
					tuGameObject.animation.Play ("xuanren_back");
					PlayEffect(tuGameObject, false);
					PlayEffectBack(tuGameObject, true);
				}

			break;
		case 4:
				niuGameObject.animation.Stop();
				setAniPos(niuGameObject);

				if (reset)
				{
					niuGameObject.transform.position = niuPos;
					niuGameObject.transform.rotation = niuQuat;
					PlayEffect(niuGameObject, false);
					PlayEffectBack(niuGameObject, true);
					AudioSource soundSource = niuGameObject.GetComponent<AudioSource>();
					soundSource.Stop();
				}
				else
				{
					iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("niu2"), "time", selectTime, "easeType", easeType, "onComplete", "BackComplete", "onCompleteTarget", gameObject));
					currentState = niuGameObject.animation["xuanren_back"];
					currentState.wrapMode = WrapMode.Once;
					niuGameObject.animation.Play ("xuanren_back");
					PlayEffect(niuGameObject, false);
					PlayEffectBack(niuGameObject, true);
				}

			break;
		}

	}
	#endregion

	/// <summary>
	/// 显示外观
	/// </summary>
	public void ShowRole(Seed.GetRoleFlow.RoleInfo info)
	{
		// Builds a fresh avatar for the role, replacing any earlier one, and puts it where
		// SetSelect puts the preview models.
		AudioSource ausource = gameObject.GetComponent<AudioSource>();
		if (null != ausource)
		{
			ausource.Stop();
		}

		if (charactor != null)
		{
			charactor.DestroyModel();
		    charactor = null;
		}

		// 基础资源
		string head = Seed.s_item_info.GetDataById(info.epinfo.head).mesh;
		string body = Seed.s_item_info.GetDataById(info.epinfo.chest).mesh;
		string ring = Seed.s_item_info.GetDataById(info.epinfo.ring).mesh;
		string shoes = Seed.s_item_info.GetDataById(info.epinfo.shoes).mesh;
		string weapon = Seed.s_item_info.GetDataById(info.epinfo.weapon).mesh;
		
		// 如果有时装武器id, 替换
		if (info.epinfo.fashionWeapon != -1)
		{
			weapon = Seed.s_item_info.GetDataById(info.epinfo.fashionWeapon).mesh;
		}
		
		//如果有时装id, 替换, 除武器外不会有和时装有关的槽位
		if (info.epinfo.fashionChest != -1)
		{
			body = Seed.s_item_info.GetDataById(info.epinfo.fashionChest).mesh;

			if (info.caree == 1)
			{
				charactor = Seed.ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", body, weapon, 2);
			}
			else if (info.caree == 2)
			{
				charactor = Seed.ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", body, weapon, 1);
			}
			else if (info.caree == 4)
			{
				charactor = Seed.ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", body, weapon, 3);
			}
			else if (info.caree == 3)
			{
				charactor = Seed.ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", body, weapon, 1);
			}
		}
		// 使用普通角色
		else
		{
			if (info.caree == 1)
			{
				charactor = Seed.ModelFact.CreateAvatarModel("ch_pc_hou_base", head, body, ring, shoes, weapon, 2);
			}
			else if (info.caree == 2)
			{
				charactor = Seed.ModelFact.CreateAvatarModel("ch_pc_hu_base", head, body, ring, shoes, weapon, 1);
			}
			else if (info.caree == 3)
			{
				charactor = Seed.ModelFact.CreateAvatarModel("ch_pc_tu_base", head, body, ring, shoes, weapon, 1);
			}
			else if (info.caree == 4)
			{
				charactor = Seed.ModelFact.CreateAvatarModel("ch_pc_niu_base", head, body, ring, shoes, weapon, 3);
			}	
		}

		
		// 创建内观特效
		PlayEffect(charactor.baseModel, true);
		
		// 将模型置于屏幕中央
		charactor.baseModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
		charactor.baseModel.GetComponent<Animation>().Play("breath");
		charactor.baseModel.transform.position = selectPos;
		charactor.baseModel.transform.eulerAngles = Vector3.zero;

		// 没有时装武器创建通用武器特效
		if (info.epinfo.fashionWeapon == -1)
		{
			Seed.ModelFact.CreateWeaponEffect(info.epinfo.weapon, charactor, false);
		}
		
		// 没有衣服, 需要创建内观特效
		if (info.epinfo.fashionChest == -1)
		{
			Seed.ModelFact.CreateRoleEffect(info.epinfo.necklace,
			                                info.epinfo.head,
			                                info.epinfo.weapon,
			                                info.epinfo.chest,
			                                info.epinfo.ring,
			                                info.epinfo.shoes,
			                                info.caree,
			                                charactor, false, false);
		}
		//创建好翅膀
		Seed.s_wing_info.s_wing_info_data wingData = Seed.s_wing_info.GetDataById(info.wingLv);
		if(wingData!=null)
		Seed.ModelFact.CreateWing(wingData.model_id, charactor,info.caree);
	}

	/// <summary>
	/// Moves the object to the current world position of its "Bone_root01" child and zeroes that
	/// bone's local offset, so the displacement left by a finished clip is carried into the
	/// object's own transform.
	/// </summary>
	private void setAniPos(GameObject go)
	{
		var pos  = go.GetComponentsInChildren<Transform>();
		foreach(Transform tr in pos)
		{
			if(tr.name == "Bone_root01")
			{
				go.transform.position = tr.position;
				tr.localPosition = Vector3.zero;
			}
		}
	}
	
	void Update()
	{
		// lookatGo only acts as a switch here; the target is lookatPos.
		if (lookatGo != null)
		{
			camera.transform.LookAt(lookatPos);
		}
		if (Input.GetKeyDown (KeyCode.Q)) {
			SelectCharactor (1);
		} 
		else if (Input.GetKeyDown (KeyCode.W)) {
			SelectCharactor (2);
		} 
		else if (Input.GetKeyDown (KeyCode.E)) {
			SelectCharactor (3);
		} 
		else if (Input.GetKeyDown (KeyCode.R)) {
			SelectCharactor (4);
		}
		
		//防止选中效果丢失
		if (lockTime < lockTimeMax)
		{
			lockTime += Time.deltaTime;
		}
		else
		{
			lockTime = 0;
			lockTimeMax = 0;
			isSelect = false;
		}
		
		//防止动画丢失
		if (houGameObject.animation.isPlaying == false)
		{
			currentState = houGameObject.animation["breath"];
			currentState.wrapMode = WrapMode.Loop;
			houGameObject.animation.Play ("breath");
			setAniPos(houGameObject);
		}
		
		if (huGameObject.animation.isPlaying == false)
		{
			currentState = huGameObject.animation["breath"];
			currentState.wrapMode = WrapMode.Loop;
			huGameObject.animation.Play ("breath");
			setAniPos(huGameObject);
		}
		
		if (tuGameObject.animation.isPlaying == false)
		{
			currentState = tuGameObject.animation["breath"];
			currentState.wrapMode = WrapMode.Loop;
			tuGameObject.animation.Play ("breath");
			setAniPos(tuGameObject);
		}
		
		if (niuGameObject.animation.isPlaying == false)
		{
			currentState = niuGameObject.animation["breath"];
			currentState.wrapMode = WrapMode.Loop;
			niuGameObject.animation.Play ("breath");
			setAniPos(niuGameObject);
		}
	}
}
