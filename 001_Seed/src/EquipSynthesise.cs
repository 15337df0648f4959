using UnityEngine;

/// <summary>
/// 装备合成界面
/// </summary>
public class EquipSynthesise : MonoBehaviour
{
    public UILabel NameLab;            //当前装备名称文本框
    public UILabel NextNameLab;        //合成装备名称文本框
    /// <summary>
    /// Index 0 and 1 are the two source items that get combined.
    /// </summary>
    public DynamicTexture[] ResIcon;        //合成素材的图标 0 1 橙色装备和紫色装备
    public UISprite[] ResIconBg;            //合成素材icon的背景choose_four
    public DynamicTexture UpIcon;           //合成后的目标装备的icon
    public UISprite UpIconBg;               //合成后的目标装备的背景
    public UILabel UpNum;                   //合成后的目标装备的文本框
    public UISprite typeBg;                 //合成装备类型的背景(消耗几张图片)
    public UILabel typeName;                //合成装备类型的文本

    #region 不没有用的函数
    // Use this for initialization
    void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {

    }
    #endregion

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 设置当前已经有的装备名称文本
    /// </summary>
    /// <param name="name"></param>
    public void SetName(string name)
    {
        NameLab.text = name;
    }
    /// <summary>
    /// 设置未来的装备名称的文本
    /// </summary>
    /// <param name="name"></param>
    public void SetNextName(string name)
    {
        NextNameLab.text = name;
    }
    /// <summary>
    /// 设置合成素材的图标
    /// </summary>
    /// <param name="index"></param>
    public void SetResIcon(int index, string icon)
    {
        // index must be within the ResIcon array set up in the scene.
        ResIcon[index].SetTexture(icon);
    }
    /// <summary>
    /// 设置合成素材的背景
    /// </summary>
    /// <param name="index"></param>
    public void SetResIconBg(int index, string iconBg)
    {
        ResIconBg[index].spriteName = iconBg;
    }
    /// <summary>
    /// 设置合成后的目标装备的icon
    /// </summary>
    /// <param name="icon"></param>
    public void SetUpIcon(string icon)
    {
        UpIcon.SetTexture(icon);
    }
    /// <summary>
    /// 设置合成后的目标装备的背景的引用
    /// </summary>
    /// <param name="iconBg"></param>
    public void SetUpIconBg(string iconBg)
    {
        UpIconBg.spriteName = iconBg;
    }
    /// <summary>
    /// 设置合成后的目标装备的文本内容
    /// </summary>
    /// <param name="num"></param>
    public void SetUpNum(int num)
    {
        UpNum.text = num.ToString();
    }
    /// <summary>
    /// 设置合成类型的文本并设置背景
    /// </summary>
    /// <param name="name"></param>
    public void SetTypeName(string name)
    {
        typeName.text = name;
        // The 55 px margin keeps the type background wider than its text.
        typeBg.width = typeName.width + 55;
    }
}
