/*
 * Drives the battle HUD buttons through a static instance. Awake maps the attack button and five
 * skill buttons into skillbuttons. Update runs per-skill cooldown countdowns, shown as a radial
 * cover and a whole-second label, and pulses AutoSelect's alpha. Other methods toggle ready and
 * cooling effects, and set sprites, unlock levels and energy counts. A cooldown starts when a
 * caller runs SetSkillCoolTime; Update then counts it down each frame to zero.
 */
using UnityEngine;

public class joystickWarpper : MonoBehaviour {

	public static joystickWarpper Instance = null;
	public GameObject AttackButton;
	public GameObject SkillButton1;
	public GameObject SkillButton2;
	public GameObject SkillButton3;
	public GameObject SkillButton4;
	public GameObject SkillButton5;
	public GameObject leftJoystick;
	public GameObject attackControl;
	/// <summary>
	/// Awake and Update touch entries 0 to 4 of CoolCover, CoolLabel, skilleffects and CoolTime, so
	/// each of these needs five assigned entries.
	/// </summary>
	public Transform[] AllButtons = new Transform[5];
	public UISprite[] CoolCover = new UISprite[5];
	public SkillEffect[] skilleffects= new SkillEffect[5];
	public UILabel[] CoolLabel = new UILabel[5];
	/// <summary>
	/// CoolTimeB holds each cooldown's starting duration and CoolTime the seconds remaining. Their
	/// ratio gives the cover fill.
	/// </summary>
	float[] CoolTimeB = new float[5];
	float[] CoolTime = new float[5];
	public UILabel[] energyVal = new UILabel[5];
	public UISprite[] energyBg = new UISprite[5];

	public GameObject[] GuideObjects = new GameObject[2];

	bool isAttack = true;
	bool isSkill = true;

	public GameObject GuideEffect;
	public GUIModel guimodel;

	public Transform Potion;
	public UILabel Guide_title;
	public UILabel Guide_left_describe ;
	public UILabel Guide_right_describe;
	/// <summary>
	/// Index 0 is the attack button and indices 1 to 5 are skills. Awake overwrites these entries
	/// from the individual fields.
	/// </summary>
	public GameObject[] skillbuttons = new GameObject[6];
	public Transform Medicine_Potion;
	public UISprite Medicine_Progress;
	public UISprite Medicine_Bg;
	public UILabel Medicine_Time;
	public UILabel Count;
	public JoyStickMedicineItem item;
	public GameObject MedicineObj;
	public GameObject BuffObj;
	public	GameObject AutoTrans;

	public UISprite AutoSelect;
	public UILabel AUtoLabel;

	public float fTime = 0;//自动出现或隐藏按钮的计时

	/// <summary>
	/// 0 leaves AutoSelect alone. 1 lowers its alpha as fTime falls, and 2 raises it back to 1.
	/// setAlpha starts the cycle.
	/// </summary>
	public int state = 0;


	float tt = 2f;

	void Awake()
	{
		Instance = this;
		skillbuttons[0] = AttackButton;
		skillbuttons[1] = SkillButton1;
		skillbuttons[2] = SkillButton2;
		skillbuttons[3] = SkillButton3;
		skillbuttons[4] = SkillButton4;
		skillbuttons[5] = SkillButton5;
		for(int i = 0;i<5;++i)
		{
			CoolCover[i].fillAmount = 0f;
			CoolLabel[i].transform.localScale = Vector3.zero;
			skilleffects[i].unCoolEffect.transform.localScale = Vector3.zero;
			skilleffects[i].flashEffect.transform.localScale = Vector3.zero;
			// Every effect starts marked as cooling, so the first SetSkillEffect(i, false) plays
			// the flash.
			skilleffects[i].bcool = true;
			CoolTime[i] = 0f;
			CoolTimeB[i] = 0f;
		}
	}
	void Start () 
	{
		DisplayGuide(false);
	}

	public void DisplayGuide(bool display)
	{
	}

	public bool controlisAttack
	{
		get{
			return isAttack;
		}
		set{
			isAttack = value;
			if(isAttack)
			{
				// The button is shifted 200 units right and then tweened back to its original spot
				// with a spring ease, so it slides in.
				AllButtons[0].localPosition += new Vector3(200,0,0);
				AllButtons[0].localScale = new Vector3(1,1,1);
				iTween.MoveTo(AllButtons[0].gameObject,iTween.Hash("position",AllButtons[0].localPosition - new Vector3(200,0,0) , "time", 0.25f,"islocal",true,"easetype",iTween.EaseType.spring));
			}
			else
			{
				AllButtons[0].localScale = Vector3.zero;
			}
		}
	}
	public bool controlisSkill
	{
		get{
			return isSkill;
		}
		set{
			isSkill = value;
			if(isSkill)
			{
				// Showing affects at most indices 1 to 4, while hiding loops over every entry of
				// AllButtons.
				int num = AllButtons.Length;
				if(num > 5)
					num = 5;
				for(int i = 1 ,c= num;i < c;++i)
				{
					AllButtons[i].localScale = new Vector3(1,1,1);
				}
			}
			else
			{
				for(int i = 1 ,c= AllButtons.Length;i < c;++i)
				{
					AllButtons[i].localScale = Vector3.zero;
				}
			}
		}
	}

	// Update is called once per frame
	void Update () 
	{
		for(int i = 0;i<5;++i)
		{
			if(CoolTime[i] > 0f)
			{

				// Rounds the remaining time up. For example, 2.3 s shows 3, while exactly 2.0 s
				// shows 2.
				int isremain = (CoolTime[i] - (int)CoolTime[i]) > 0f ? 1 : 0;

				CoolLabel[i].text = ((int)CoolTime[i] + isremain).ToString();

				CoolLabel[i].transform.localScale = new Vector3(1,1,1);
				// For example, a 4 s cooldown with 1 s left gives a fill of 0.25.
				CoolCover[i].fillAmount = (CoolTime[i])/CoolTimeB[i];
				CoolTime[i] -= Time.deltaTime;
				if(CoolTime[i] <= 0f)
				{
					// Clamping to zero and hiding the label means later frames skip this slot
					// until a new cooldown is set.
					CoolTime[i] = 0f;
					CoolCover[i].fillAmount = 0f;
					CoolLabel[i].transform.localScale = Vector3.zero;
				}
			}
		}

		if(tt>0f)
		{
			tt-=Time.deltaTime;
			if(tt<=0f)
			{
			}
		}

		// States 1 and 2 alternate, so the alpha keeps falling from 1 to 0 and rising back until
		// state is changed elsewhere.
		if(state == 1){ //消失

			if(fTime>0f)
			{	
				fTime-=Time.deltaTime;
				AutoSelect.alpha = fTime;
			}
			else
			{
				state  = 2;
				fTime	=0;
			}
		}
		if(state == 2)
		{
			fTime+=Time.deltaTime;
			AutoSelect.alpha = fTime;
			if(fTime >=1 )
			{
				state = 1;
				fTime = 1;
			}
			
		}
	}

	public void SetSkillEffect ( int index , bool Cool)
	{
		// An index at or beyond skilleffects.Length is ignored.
		if(index < skilleffects.Length){

			// Cool false means ready. The effect object is activated on every call, but the flash
			// plays only on a change from cooling. Cool true deactivates the object and hides both
			// effects on a change from ready.
			if(!Cool)
			{
				skilleffects[index].gameObject.SetActive(true);

				if(skilleffects[index].bcool == Cool)
					return;
			
				skilleffects[index].bcool = Cool;
				skilleffects[index].flashEffect.transform.localScale =Vector3.one;

				skilleffects[index].Play();
			}
			else
			{	

				skilleffects[index].gameObject.SetActive(false);

				if(skilleffects[index].bcool == Cool)
					return;
			
				skilleffects[index].bcool = Cool;
				skilleffects[index].flashEffect.transform.localScale =Vector3.zero;
				skilleffects[index].unCoolEffect.transform.localScale =Vector3.zero;
			}

		}
	}

	public void ResetSkillCoolTime()
	{
		for(int i = 0;i<5;++i)
		{
			CoolCover[i].fillAmount = 0f;
			CoolLabel[i].transform.localScale = Vector3.zero;
			CoolTime[i] = 0f;
			CoolTimeB[i] = 0f;
		}
	}

	public void SetSkillCoolTime(int skillNum , float time)
	{
		// Both values get the same time. A time of zero or less leaves the slot idle, because
		// Update acts only above zero.
		CoolTime[skillNum] = CoolTimeB[skillNum] = time;
	}

	public void SetSkillTexture(int skillNum , string tex)
	{
		if(skillbuttons[skillNum] != null)
		{
			// A non-empty sprite name sets the sprite and hides the "unlock" sibling under the
			// button's parent. An empty or null name hides the button itself.
			if(!string.IsNullOrEmpty(tex))
			{
				skillbuttons[skillNum].GetComponent<UISprite>().spriteName = tex;
				skillbuttons[skillNum].transform.parent.FindChild("unlock").localScale = Vector3.zero;
			}
			else
			{
				skillbuttons[skillNum].transform.localScale = Vector3.zero;
			}
		}
	}

	public void SetSkillUnlockLevel(int skillNum , string level)
	{
		if(skillbuttons[skillNum] != null)
			skillbuttons[skillNum].transform.parent.FindChild("unlock/title").GetComponent<UILabel>().text = level;
	}

	public void ResetJoystick()
	{

		UIJoystick joystick = leftJoystick.GetComponent<UIJoystick>();
		if(null == joystick){
			return ;
		}
		joystick.ResetJoystick();
	}

	public void SetEnergyNum(int index , int energy)
	{
		// Zero hides both the count and its background. Any other value, negative included, is
		// shown.
		if(energy == 0)
		{
			energyVal[index].enabled = false;
			energyBg[index].enabled = false;
		}
		else
		{
			energyVal[index].enabled = true;
			energyBg[index].enabled = true;
			energyVal[index].text = energy.ToString();
		}
	}

	public void DisplayBtn(bool v)
	{
		BuffObj.SetActive(v);
		// Scale is changed along with the active flag, so Buff reappears at full size.
		BuffObj.transform.localScale = v ? Vector3.one :Vector3.zero;
		MedicineObj.SetActive(v);
	}

	public void setAlpha(){
		// Starts the fade cycle from full alpha.
		state = 1;
		fTime = 1;
	}

	public void AddGuide()
	{
		GameObject guidObj = Instantiate(GuideEffect) as GameObject;
		// The fixed name lets RemoveGuide find the clone. With a null guimodel the clone stays
		// unparented and is not activated here.
		guidObj.name = "fx_ui_xinshouzhiyin_huadong";
		if( guimodel != null )
		{
			guidObj.transform.parent = guimodel.gameObject.transform;
			guidObj.transform.localPosition = Vector3.zero;
			guidObj.transform.localRotation = GuideEffect.transform.localRotation;
			guidObj.transform.localScale = GuideEffect.transform.localScale;
			
			guidObj.SetActive(true);
			
			guimodel.UpCount = 0;

		}
	}
	public bool RemoveGuide()
	{
		// FindChild searches direct children only and finds one match, so each call destroys at
		// most one clone. The result reports whether one was found.
		Transform trans = guimodel.transform.FindChild("fx_ui_xinshouzhiyin_huadong");
		if(trans != null)
		{
			Destroy(trans.gameObject);
			return true;
		}
		return false;
	}

}
