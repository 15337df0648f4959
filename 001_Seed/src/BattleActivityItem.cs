/*
 * Holds the widgets of one activity card; BattleActivity fills them in AddItem and matches
 * Function in SetTip.
 */
using UnityEngine;

public class BattleActivityItem : MonoBehaviour
{
	//开启时间
	public UILabel Title;          //标题
	public UILabel[] OpenTime = new UILabel[2]; //开启时间
	public UISprite OpenTimeBg;
	public DynamicTexture Bg;      //背景图片
    public NGUIButtonEvent Attend; //参加按钮
    public UILabel attendTitle;    //参与活动标题
	public GameObject Finished;    //是否完成该活动标示
	public string Function = "";
	public UILabel Level;
	public Transform Trans_Times;
	public UILabel Times;
    public Transform Tip; //有红点提示
}
