using UnityEngine;

/// <summary>
/// Plain holder of references for a main-screen area button.
/// </summary>
public class MainArea2Item : MonoBehaviour {

    //id
    public int id;

    //当前浮出文字
    public UILabel Title;

    //当前图标
    public UISprite Icon;

    //红点图片
    public Transform Hint;

    //是否是常驻显示
    public bool IsAlwayShow;
}
