/*
 * Holds the id, title, icon, red-dot hint and always-show flag of one main-area entry.
 */
using UnityEngine;

public class MainArea3Item : MonoBehaviour {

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

    public void OnMoveComplete() {
    }
}
