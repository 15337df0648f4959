using UnityEngine;
/// <summary>
/// One row in the rival list; the state object marks the row as chosen.
/// </summary>
public class HomelandItem : MonoBehaviour
{
	//dongtu
	public long id;
	//tuzhangid
	public long roleid;
	//tuzhanglevel
	public UILabel rolelevel;
	//tuzhangname
	public UILabel rolename;
	//headicon
	public UISprite Icon;
    //state
    public GameObject state;
	//levelbg
	public DynamicTexture homelevlbg;
	public UILabel homelevel;
	//panel ctrl
	public ScrollViewController panelCtl;
	
	// Use this for initialization
	void Awake ()
    {

	}
	
	void Start ()
    {
	
	}

    /// <summary>
    /// Passes drags on to the list so the rows can still scroll while the pointer is over them.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        panelCtl.OnDrag(delta);
    }

    public void SetState(bool occupation)
    {
        state.SetActive(occupation);
    }
}
