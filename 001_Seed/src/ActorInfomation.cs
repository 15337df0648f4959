/*
 * Draws an overhead display above its GameObject with Unity's immediate-mode GUI: a health bar, a
 * nickname on a background plate and an optional title image. The setters load textures through
 * App.game.resMgr and store sizes and offsets, and setHp stores the bar fill. UpdateGUI projects
 * the object's position to the screen and draws from that stored state. OnDestroy hands every
 * loaded texture back to the resource manager.
 */
using UnityEngine;
using Seed;
using profile;

public class ActorInfomation : MonoBehaviour {

	// Target
	private GameObject target;
		
	// 摄像机
	private Camera camera;
	
	private string nickName = string.Empty;
	private Color nickNameColor = Color.white;
	/// <summary>
	/// Loaded again on each SetNickName call and released in OnDestroy.
	/// </summary>
	private Texture2D nickNameBg;

	private Texture2D title_tex;
	/// <summary>
	/// Reset to 173 by 50 whenever SetTitle loads a texture.
	/// </summary>
	private Vector2 title_size = Vector2.one;

	private Vector2 bloodSize = Vector2.one;
	private Vector2 bloodbgSize = Vector2.one;
	/// <summary>
	/// Fill fraction of the bar, kept in 0..1 by setHp, which multiplies the drawn bar width.
	/// </summary>
	private float hp = 1.0f;

	private Texture2D blood_red;
	private Texture2D blood_black;

	/// <summary>
	/// Offset of the filled bar from its centred position over the background, in unscaled pixels,
	/// set per blood type.
	/// </summary>
	private float blood_borderX = 0.0f;
	private float blood_borderY = 0.0f;

	/// <summary>
	/// Chooses textures and sizes in SetBloodType; the value 10 hides the bar in UpdateGUI.
	/// </summary>
	private int blood_type;

	/// <summary>
	/// World-space height added to the object's y so the display sits above its head.
	/// </summary>
	public float npcHeight = 0;

	public bool display = true;

	void Awake()
	{
		// Target是本对象
		target = gameObject;
		// The camera is taken only once here, so the scene camera must already exist when the
		// component awakes.
		camera = App.game.sceneMgr.sceneCamera.MainCamera;
    }

	void Update()
	{
	}

	/// <summary>
	/// Uses GUI calls, which Unity only allows while handling OnGUI, so callers must invoke it from
	/// an OnGUI method.
	/// </summary>
	public void UpdateGUI()
	{
		if ( !display )
		{
			return;
		}
		// 得到NPC头顶在3D世界中的坐标
		Vector3 worldPosition = new Vector3(target.transform.position.x,
		                                    target.transform.position.y + npcHeight,
		                                    target.transform.position.z);
	
		// 根据NPC头顶的3D坐标换算成它在2D屏幕中的坐标
		Vector2 bloodPosition = camera.WorldToScreenPoint(worldPosition);
		// 得到真实NPC头顶的2D坐标
		bloodPosition = new Vector2(bloodPosition.x,Screen.height - bloodPosition.y);
		// On retina Android pads every size, offset and font size below is doubled; elsewhere the
		// factors stay 1.
		float ret_x = 1.0f;
		float ret_y = 1.0f;
		if(CommonTools.IsRetinaAndroidPad())
		{
			ret_x = 2.0f;
			ret_y = 2.0f;
		}
		// Example for type 0 at hp 0.5 and scale 1: the 83x9 background spans x-41.5 to x+41.5
		// with its bottom at the anchor, and the 79x5 bar starts at x-39.5 with its top at y-7 and
		// is 39.5 pixels wide, so it empties from the right.
		if(blood_type!=10)
		{
			Vector2 bloodSize_use = new Vector2(bloodSize.x*ret_x,bloodSize.y*ret_y);
			Vector2 bloodbgSize_use = new Vector2(bloodbgSize.x*ret_x,bloodbgSize.y*ret_y);
			float blood_borderX_use = blood_borderX*ret_x;
			float blood_borderY_use = blood_borderY*ret_y;
			GUI.DrawTexture( new Rect(bloodPosition.x - bloodbgSize_use.x/2.0f,bloodPosition.y - bloodbgSize_use.y,bloodbgSize_use.x,bloodbgSize_use.y),blood_black);
			GUI.DrawTexture( new Rect(bloodPosition.x - bloodSize_use.x/2.0f + blood_borderX_use, bloodPosition.y - bloodSize_use.y +blood_borderY_use,hp*bloodSize_use.x,bloodSize_use.y),blood_red);
		}
		// The 160x30 plate is centred on the anchor with its top 17 pixels above it, and the
		// 100-pixel-wide label is centred at the same x starting 15 pixels above; all of these
		// scale with the retina factor.
		if ( !string.IsNullOrEmpty( nickName ) ) {
			float nickNameBgWidth = 160.0f*ret_x;
			float nickNameBgHeight = 30.0f*ret_y;
			GUI.DrawTexture( new Rect( bloodPosition.x - nickNameBgWidth / 2.0f, bloodPosition.y  - 17.0f*ret_y,nickNameBgWidth,nickNameBgHeight), nickNameBg );
			GUIStyle nickStyle = new GUIStyle();	
			nickStyle.fontSize = (int)(20.0f * ret_x);
			nickStyle.normal.textColor = nickNameColor;
			nickStyle.alignment = TextAnchor.UpperCenter;
			GUI.Label(new Rect(bloodPosition.x - 100.0f*ret_x / 2.0f, bloodPosition.y - 15.0f*ret_y, 100.0f*ret_x, 50), nickName, nickStyle);
		}
		// The title's bottom edge sits 15 scaled pixels above the anchor, so a 173x50 title at
		// scale 1 has its top at y-65.
		if ( title_tex != null )
		{
			Vector2 title_size_use = new Vector2(title_size.x*ret_x,title_size.y*ret_y);
			GUI.DrawTexture( new Rect(bloodPosition.x - title_size_use.x / 2.0f, bloodPosition.y - title_size_use.y - 15.0f*ret_y, title_size_use.x, title_size_use.y ), title_tex );
		}
	}

	public void SetNickName(string name, Color color)
	{
		// A background texture is requested on every call; the colour is applied through the label
		// style at draw time.
		nickNameBg = App.game.resMgr.Instantiate( "name_bg.png", false ) as Texture2D;
		nickName = name;
		nickNameColor = color;
	}

	public void SetTitle( string titleRes )
	{
		// A null or empty resource name removes the title and releases its texture; otherwise
		// ".png" is appended to the name and the size resets to 173x50.
		if ( string.IsNullOrEmpty( titleRes ) )
		{
			if ( title_tex != null )
			{
				App.game.resMgr.Destory( title_tex, false, true );
				title_tex = null;
			}
		}
		else {
			title_tex = App.game.resMgr.Instantiate( titleRes + ".png", false ) as Texture2D;
			title_size = new Vector2( 173.0f, 50.0f );
		}
	}

	public void SetBloodType( int type ) 
	{
		blood_type = type;
		// Each known type loads a bar and a background texture and sets their pixel sizes and bar
		// offset; any other value only updates blood_type and keeps the previous textures and
		// sizes.
		if( type==0 )
		{
			blood_red = App.game.resMgr.Instantiate("monsterblood.png", false) as Texture2D;
			blood_black = App.game.resMgr.Instantiate("monsterbloodbg.png", false) as Texture2D;
			
			bloodSize = new Vector2(79,5);
			bloodbgSize = new Vector2(83,9);
			
			blood_borderX = 0;
			blood_borderY = -2;
		}
		else if( type==1 )
		{
			blood_red = App.game.resMgr.Instantiate("jingying_blood_bar.png", false) as Texture2D;
			blood_black = App.game.resMgr.Instantiate("jingying_bg.png", false) as Texture2D;
			
			bloodSize = new Vector2(95,6);
			bloodbgSize = new Vector2(154,58);
			
			blood_borderX = 13.5f;
			blood_borderY = -29.5f;
		}
		else if( type==2 )
		{
			blood_red = App.game.resMgr.Instantiate("boss_blood_bar.png", false) as Texture2D;
			blood_black = App.game.resMgr.Instantiate("boss_bg.png", false) as Texture2D;
			
			bloodSize = new Vector2(121,8);
			bloodbgSize = new Vector2(206,80);
			
			blood_borderX = 16.5f;
			blood_borderY = -44.5f;
		}
		else if( type==4 )
		{
			blood_red = App.game.resMgr.Instantiate("tangseng_blood.png", false) as Texture2D;
			blood_black = App.game.resMgr.Instantiate("tangseng_blood_bg.png", false) as Texture2D;
			
			bloodSize = new Vector2(126,13);
			bloodbgSize = new Vector2(166,42);
			
			blood_borderX = 16;
			blood_borderY = -14;
		}
	}

	public void setHp(float hp)
	{
		// Clamps to 0..1, so 1.3 is stored as 1.0 and -0.2 as 0.
		if (hp < 0.0f) hp = 0;
		else if (hp > 1.0f) hp = 1.0f;
		this.hp = hp;
	}

	void OnDestroy()
	{
		// Each loaded texture is returned to the resource manager and its field cleared.
		if( blood_red != null )
		{
			App.game.resMgr.Destory( blood_red, false, true );
			blood_red = null;
		}
		if( blood_black != null ) 
		{
			App.game.resMgr.Destory( blood_black, false, true );
			blood_black = null;
		}
		if( nickNameBg != null )
		{
			App.game.resMgr.Destory( nickNameBg, false, true );
			nickNameBg = null;
		}
		if( title_tex != null )
		{
			App.game.resMgr.Destory( title_tex, false, true );
			title_tex = null;
		}
	}

}
