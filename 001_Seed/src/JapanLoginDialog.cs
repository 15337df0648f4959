/*
 * Sets up the login screen for the device's screen shape. Init picks the 4:3 or 16:9 layout that
 * is closer to the screen. Match then resizes the background to that ratio and scales the effects
 * and their positions to match. Both run in Start, before the background texture loads. The public
 * methods show or hide the welcome and inherit windows and the login and start effects.
 */
using UnityEngine;
using System.Collections.Generic;

public class JapanLoginDialog : MonoBehaviour
{
	/// <summary>
	/// The two supported aspect ratios: 4:3 and 16:9.
	/// </summary>
	private const float minScreenSize = 1.3333334f;
	private const float maxScreenSize = 1.7777778f;
	
	public UIInput Login_Name;
	public UIInput Login_Password;
    public GameObject enterWindow;
    public GameObject inheritWindow;
	public BoxCollider buttonStart;
    public DynamicTexture loginBg;

    public GUIModel guiModel;
    public GameObject loginEffect;
    public GameObject startEffect;
    public UILabel versionLab;
    public GameObject bgTexture;
    public Transform effectStart;
    public Transform effecttouch;
    public List<Transform> effects = new List<Transform>();

	/// <summary>
	/// Local positions for the start and touch effects under each layout; Match later scales them.
	/// </summary>
	private Vector3 minPosition = new Vector3(-330, -420, 0);
	private Vector3 maxPosition = new Vector3(-390,-420, 0);
	
	
	/// <summary>
	/// Width the effect scale is measured against: a background 1366 wide gives effect scale 1.
	/// </summary>
	private float textureWidth = 1366;
    private int bgHeight = 1080;
    private int bgWidth = 1920;
	private float currentScreenSize;
	private bool isMinSize;
	private float screenSize;


	public static JapanLoginDialog Instance = null;
	
	void Awake(){
		Instance = this;
	}
	
	
	/// <summary>
	/// Init must run before Match, because Match reads currentScreenSize, screenSize and the effect
	/// positions that Init sets.
	/// </summary>
	void Start(){
		Init ();
		
		Match ();
        loginBg.Load();
         
	}
	
	void Init(){
		currentScreenSize = (float)Screen.width / Screen.height;
		// A 1920x1080 screen gives 1.778, which is nearer 16:9, so isMinSize is false. When both
		// distances are equal, 4:3 is chosen.
		isMinSize = Mathf.Abs (minScreenSize - currentScreenSize) 
		<= Mathf.Abs (maxScreenSize - currentScreenSize);

        screenSize = isMinSize ? minScreenSize : maxScreenSize;
        string name = isMinSize ? "login_height" : "login_width";
		bgWidth = isMinSize ? 1440 : 1920;		
		
        loginBg.width = bgWidth;
        loginBg.height = bgHeight;
        loginBg.TextureName = name;

		
		effectStart.localPosition = isMinSize ? minPosition : maxPosition;
		effecttouch.localPosition = isMinSize ? minPosition : maxPosition;
	}
	
	void Match(){
		float height = 0;
		float width = 0;
		float xx = 1;
		float yy = 1;
		// On a screen wider than the chosen ratio, the height is kept and the width is reduced.
		// For 2400x1080 at 16:9, width = 1920 and xx = 0.8. On a narrower screen, the width is
		// kept and yy shrinks instead.
		if (currentScreenSize > screenSize) {
			height = Screen.height;
			width = height * screenSize;
			xx = width / Screen.width;
		} else {
			width = Screen.width;
			height = width / screenSize;
			yy = height / Screen.height;
		}
		
		// On a retina iPad both sizes are halved before the camera zoom is applied.
		if(Seed.CommonTools.IsRetinaPad())
		{
			width /= 2;
			height /= 2;
		}
		float cameraZoom = Seed.App.game.guiMgr.CameraSize;
        width *= cameraZoom;
        height *= cameraZoom;
		
		loginBg.width = (int)width;
		loginBg.height = (int)height;
		
		
		// sx and sy compare the fitted size with the design size and are used to move the effect
		// positions.
		float sy = height/bgHeight;
		float sx = width/bgWidth;
		float zoom = loginBg.width * 1.0f / textureWidth;
		
		
		loginEffect.transform.localScale = new Vector3(zoom, zoom, zoom);
		// The x and y positions are scaled; z is set to 1.
		effectStart.localPosition = new Vector3(effectStart.localPosition.x * sx, effectStart.localPosition.y * sy ,1);
		effecttouch.localPosition = new Vector3(effecttouch.localPosition.x * sx, effecttouch.localPosition.y * sy, 1);
		
        //新添加的figure渐变Smoke设置回归scale
        foreach (Transform tt in effects)
        {
            // Each effect's shader _Scale is this object's scale times xx or yy, so only the axis
            // that was cut is compressed.
            tt.renderer.material.SetVector("_Scale", new Vector4(transform.localScale.x * xx, transform.localScale.y * yy, transform.localScale.z, 1));
        }
	}




    #region Show/hide effect And Window
    /// <summary>
    /// show/hide enter(welcome) dialog
    /// </summary>
    public void showEnterWindow(bool show)
    {
        enterWindow.SetActive(show);

        // The start button's collider is turned on or off together with the welcome window.
        buttonStart.enabled = show;
    }
    /// <summary>
    /// show/hide inherit dialog
    /// </summary>
    public void showInheritWindow(bool show)
    {
        inheritWindow.SetActive(show);
    }
    /// <summary>
    /// show/hide effect on Login
    /// </summary>
    public void showLoginEffect(bool show)
    {
        if (show)
        {
            // Sets UpCount to 0 before showing the effect.
            guiModel.UpCount = 0; 
        }
        loginEffect.SetActive(show);
    }
    /// <summary>
    /// show/hide effect on Start
    /// </summary>
    public void showStartEffect(bool show)
    {
        if (show)
        {
            guiModel.UpCount = 0; 
        }
        startEffect.SetActive(show);

        // Stops the login effect's animation whether the start effect is being shown or hidden.
        loginEffect.animation.Stop();
    }

    public void SetVersionUI(string str)
    {
        versionLab.text = str;
    }

    #endregion

}
