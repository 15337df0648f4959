using UnityEngine;

/// <summary>
/// Plain holder of references for a main-screen area button.
/// </summary>
public class MainArea5Item : MonoBehaviour {

    //id
    public int id;

    //当前浮出文字
    public UILabel Title;

    //当前图标
    public UISprite Icon;

    //红点图片
    public Transform Hint;
}
