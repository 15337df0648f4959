/*
 * Drives the equipment strengthening panel: callers push the name, quality, level, property
 * values, costs and reward state through public setters, and each setter writes straight into the
 * NGUI widgets wired up in the inspector. SetLevel splits a strengthening level into a rank and a
 * star count, then hands that to SetStar, which lights the stars and can attach a short-lived
 * effect. EffectStrengthEffect starts the one-key strengthening animation, and Update then
 * advances it by invoking the strengthStarEffect delegate once per interval until the target level
 * is reached. Reward claiming goes through SetAllGetAward and a delayed coroutine guarded by the
 * isOpening flag, which OnDisable clears.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EquipmentCommon;

/// <summary>
/// 装备强化的界面类
/// </summary>
public class EquipStrength : MonoBehaviour {
    //装备强化界面的字段
    public UILabel NameLab;             //装备名称的文本字段
    public UISprite NameBg;             //名称显示的背景框
    public UILabel RankLab;             //阶下的等级字段
    public UILabel StrengthLevelLab;    //强化等级的文本字段
    public UILabel AwardRankLab;        //下一个被强化激活的等级奖励 文本字段
    public UILabel AwardRankPropLab;
    public DynamicTexture ItemIcon;     //装备的图标
    public UISprite bg;                 //装备背景框
    public UILabel ItemLevelLab;        //装备等级文本字段
    public UISprite ItemLevelBg;        //装备等级的背景
    public UISprite[] statSprite;       //阶下的等级星星显示
    public UILabel[] PropLab;           //强化属性的的类型显示
    public UILabel[] PropNameLab;       //强化属性类型的文本字段
    public UILabel[] AddPropLab;        //强化属性的增加数值
    public UILabel AwardSelfRankLab;    //当前归属英雄强化到当前阶级的等级奖励
    public UILabel[] AwardSelfRankPropLab;  //显示奖励属性  
    public UILabel[] AwardSelfPosLab;       //显示哪个部位的装备到达等级奖励
    public UILabel[] AwardPetPosLab;
    public UISprite GetSprite;              //领取按钮的可以领取时候背景
    public UISprite NoGetSprite;            //领取按钮的不可以领取时候的背景
    public GameObject AwardEffect;          //可以领取背景按钮特效
    public GameObject effectRotation;       //特效的旋转
    public UILabel GetLab;                  //领取按钮位置的文本
    public UILabel RequireLevelLab;         //强化所需的玩家等级显示
    public UILabel CostGoldLab;             //强化消耗的金币文本框
    public UILabel CostDiamondLab;          //强化消耗的钻石数量的显示
    public DynamicTexture CostDiamondIcon;  //消耗钻石的图标显示
    public NGUIButtonEvent BtnEvent;        //强化按钮事件
    public GameObject RoleAwardObj;         //英雄装备强化奖励
    public GameObject PetAwardObj;          //宠物装备强化奖励
    public Transform PetLab;                //宠物的字符串
    public UITapGroup TapGroup;             //一键强化与一键领取的界面的切换组
    /// <summary>
    /// True only while ShowRewardEffect is waiting out its delay; SetAllGetAward checks it so
    /// repeated calls during that wait do not start a second coroutine.
    /// </summary>
    bool isOpening = false;                 //是否可以领取的标识
    /// <summary>
    /// Keyed by property row index and holding the last addProp shown in that row, so SetProp can
    /// pass the previous value alongside the new one; cleared in OnDestroy.
    /// </summary>
    public Dictionary<int, int> propDic = new Dictionary<int, int>(); //强化字典存储对应属性类型的改变

    /// <summary>
    /// Seconds between ticks of the one-key animation; with 0.3, a run from level 3 to level 6
    /// fires three ticks, at roughly 0, 0.3 and 0.6 seconds.
    /// </summary>
    private float strengthEffectInterTime = 0.3f; //一键强化的飞梭时间标识
    /// <summary>
    /// Countdown to the next tick; EffectStrengthEffect sets it to zero so the first tick fires on
    /// the very next Update.
    /// </summary>
    private float strengthEffectTime = 0.0f;      //用于飞梭表示时间的创建
    private bool isOneKeyStrength = false;        //是否又没有一键强化
    private int curPowerLv = 0;                   //当前的等级
    /// <summary>
    /// The animation stops when curPowerLv, counting up one per tick, becomes equal to this value.
    /// </summary>
    private int nextPowerLv = 0;                  //对应的下一个强化的等级
    public Transform starBoxTran;                 //一键强化时显示的星星框
    public Transform starBox1Tran;
    public delegate void StrengthStarEffect();    //代理对象
    /// <summary>
    /// Update invokes this on every tick without a null check, so it must be assigned before
    /// EffectStrengthEffect is called.
    /// </summary>
    public StrengthStarEffect strengthStarEffect; //代理函数
    public Transform tipTra;

    private void OnDisable()
    {
        isOpening = false;
        ResetEffectRotation();
    }
    void Update()
    {
        //通过update设置飞梭和代理函数表示的一键强化的实现
        if (isOneKeyStrength)
        {
            // Counts the interval down by frame time; once it drops below zero it is refilled with
            // the full interval rather than carrying the overshoot over.
            strengthEffectTime -= Time.deltaTime;
            if (strengthEffectTime < 0.0f)
            {
                strengthEffectTime = strengthEffectInterTime;
                strengthStarEffect();
                // The counter is advanced after the callback, so the callback runs once for each
                // level from curLv up to nextLv - 1.
                ++curPowerLv;
                // Equality is the only stop condition; the star boxes are then hidden by scaling
                // them to zero instead of deactivating their objects.
                if (nextPowerLv == curPowerLv)
                {
                    isOneKeyStrength = false;
                    starBoxTran.localScale = Vector3.zero;
                    starBox1Tran.localScale = Vector3.zero;
                }
            }
        }
    }

    void OnDestroy()
    {
        propDic.Clear();
    }
    /// <summary>
    /// 设置名称并调整背景
    /// </summary>
    /// <param name="name"></param>
    public void SetName(string name)
    {
        NameLab.text = name;
        // Sizes the background from the label width after the new text is assigned, adding 60
        // units of padding.
        NameBg.width = NameLab.width + 60;
    }
    #region 设置和装备等级相关的函数
    /// <summary>
    /// 设置装备的icon图片文字
    /// </summary>
    public void SetIcon(string icon)
    {
        ItemIcon.SetTexture(icon);
    }
    /// <summary>
    /// 根据装备品质设置背景框
    /// </summary>
    public void SetQuality(int quality)
    {
        // Any value outside the six named qualities falls through to the default and shows
        // box1_bg, the same frame as normal.
        EquipmentCommon.EquipQuality_E qaf = (EquipmentCommon.EquipQuality_E)(quality);
        string qua = "box1_bg";
        switch (qaf)
        {
            case EquipQuality_E.normal:
                {
                    qua = "box1_bg";
                }
                break;
            case EquipQuality_E.green:
                {
                    qua = "box2_bg";
                }
                break;
            case EquipQuality_E.blue:
                {
                    qua = "box3_bg";
                }
                break;
            case EquipQuality_E.purple:
                {
                    qua = "box4_bg";
                }
                break;
            case EquipQuality_E.orange:
                {
                    qua = "box5_bg";
                }
                break;
            case EquipQuality_E.yellow:
                {
                    qua = "box6_bg";
                }
                break;
            default:
                {
                    qua = "box1_bg";
                }
                break;
        }
        bg.spriteName = qua;
    }
    /// <summary>
    /// 设置装备等级的文本，等级为0时隐藏装备等级的背景
    /// </summary>
    /// <param name="lv"></param>
    public void SetItemLevel(int lv)
    {
        // Level 0 means no level badge: the text is cleared and its background hidden.
        if (0 == lv)
        {
            ItemLevelLab.text = string.Empty;
            ItemLevelBg.enabled = false;
        }
        else
        {
            ItemLevelLab.text = lv.ToString();
            ItemLevelBg.enabled = true;
            // The background is sized after the text is set, so it fits the new number with 15
            // units of padding.
            ItemLevelBg.width = ItemLevelLab.width + 15;
        }
    }
    /// <summary>
    /// 通过装备的等级的设置设置好对应的阶级和星星的数量
    /// </summary>
    /// <param name="lv">装备的等级</param>
    /// <param name="iconColor">星星亮的spriteName</param>
    /// <param name="iconGrey">星星暗的spriteName</param>
    /// <param name="isStrength"></param>
    public void SetLevel(int lv, string iconColor, string iconGrey, bool isStrength)
    {
        int Num = 0;
        if (lv > 0)
        {
            // Levels 1-10 are rank 0, levels 11-20 are rank 1, and so on; subtracting one first
            // keeps the last level of a rank inside that rank. For example, lv 25 gives Num 2 and
            // starLv 5; lv 20 gives Num 1 and starLv 10, so all ten stars are lit; lv 0 gives Num
            // 0 and starLv 0.
            Num = (lv - 1) / 10;
        }

        RankLab.text = Num.ToString();
        int starLv = lv - Num * 10;
        StrengthLevelLab.text = starLv.ToString();
        // The next rank, whose reward is shown; for lv 25 this is 3.
        AwardRankLab.text = (Num + 1).ToString();
        RequireLevelLab.text = (lv + 1).ToString();//设定下一个等级
        SetStar(starLv, iconColor, iconGrey, isStrength);
    }
    #endregion
    /// <summary>
    /// 设置当前阶级奖励属性的文本
    /// </summary>
    /// <param name="addProp"></param>
    public void SetCurAwardProp(string addProp)
    {
        AwardRankPropLab.text = addProp;
    }
    /// <summary>
    /// 当能强化的时候的设置界面★的选择
    /// </summary>
    /// <param name="num">设置直接显示num个就停止希望能亮的spritename，剩下的暗色的</param>
    /// <param name="iconColor"></param>
    /// <param name="iconGrey"></param>
    private void SetStar(int num, string iconColor, string iconGrey, bool isStrength)
    {
        // Lights the first num stars and greys the rest up to index 9, so statSprite must hold at
        // least ten sprites and num should stay within 0-10, as SetLevel produces.
        for (int i = 0; i < num; ++i)
        {
            statSprite[i].spriteName = iconColor;
        }

        // The num > 0 check keeps statSprite[num - 1] from indexing -1 when no star is lit.
        if (isStrength && num > 0)//强化时在最后一颗亮星上播放特效
        {
            GameObject tarGameObj = Seed.App.game.resMgr.Instantiate("fx_ui_xingxingdianliang", false) as GameObject;
            if (null != tarGameObj)     //是否加载特效成功
            {
                // Parenting to the star makes the effect follow it; it sits at the star's origin
                // with a -50 local z offset and keeps unit scale.
                tarGameObj.transform.parent = statSprite[num - 1].transform;
                tarGameObj.transform.localPosition = new Vector3(0.0f, 0.0f, -50.0f);       //设置特效的位置
                tarGameObj.transform.localScale = Vector3.one;
                //特殊处理bug
                GUIModel guiModel = tarGameObj.GetComponent<GUIModel>();
                // GetComponent is used without a null check, so the loaded effect prefab must
                // carry a GUIModel; that component is pointed at the star sprite.
                guiModel.spriteDraw = statSprite[num - 1];
                //1.6秒后销毁特效
                GameObject.Destroy(tarGameObj, 1.6f);
            }
        }

        for (int i = num; i < 10; ++i)
        {
            statSprite[i].spriteName = iconGrey;
        }
    }
    /// <summary>
    /// 设置显示强化属性的的类型
    /// </summary>
    public void SetProp(int index, string name, string prop, int addProp)
    {
        PropLab[index].text = prop;
        PropNameLab[index].text = name;
        if (propDic.ContainsKey(index))
        {
            // For a row that was shown before, SetNumber receives the new value, the previously
            // shown value and the "+#" format, and the new value is then stored for the next call.
            AddPropLab[index].SetNumber(addProp, propDic[index], "+#");
            propDic[index] = addProp;
        }
        else
        {
            // On the first call for a row the text is written directly; for example, addProp 12
            // shows "+12".
            propDic.Add(index, addProp);
            AddPropLab[index].text = "+" + addProp.ToString();
        }
    }
    /// <summary>
    /// 设置奖励的阶级和奖励的属性值
    /// </summary>
    public void SetAllAward(int rank, string prop1, string prop2)
    {
        AwardSelfRankLab.text = rank.ToString();
        AwardSelfRankPropLab[0].text = prop1;
        AwardSelfRankPropLab[1].text = prop2;
    }
    // 将所有部位文本的底部颜色还原
    public void CleanAllPosLab()
    {
        // Restores the bottom gradient of all six position labels. gradientTop keeps whatever
        // SetAllPosLab set. Because SetAllPosLab only ever highlights, clearing first is what
        // removes an earlier highlight.
        for (int j = 0; j < 6; j++)
        {
            AwardSelfPosLab[j].gradientBottom = new Color(0.639f, 0.431f, 0.212f);
        }
    }
    /// <summary>
    /// 根据装备的类型来判断并设置领取奖励属性的文本对应的颜色
    /// </summary>
    public void SetAllPosLab(int pos)
    {
        EquipmentCommon.EquipPositionTypeE e;
        e = (EquipmentCommon.EquipPositionTypeE)pos;
        // Maps WEAPON, RING, HEAD, CHEST, SHOES and NECKLACE to label slots 0 to 5 and highlights
        // that one slot; any other position value changes nothing.
        switch (e)
        {
            case EquipPositionTypeE.WEAPON:
                AwardSelfPosLab[0].gradientTop = Color.white;
                AwardSelfPosLab[0].gradientBottom = new Color(0.047f, 0.698f, 1.0f);
                break;
            case EquipPositionTypeE.RING:
                AwardSelfPosLab[1].gradientTop = Color.white;
                AwardSelfPosLab[1].gradientBottom = new Color(0.047f, 0.698f, 1.0f);
                break;
            case EquipPositionTypeE.HEAD:
                AwardSelfPosLab[2].gradientTop = Color.white;
                AwardSelfPosLab[2].gradientBottom = new Color(0.047f, 0.698f, 1.0f);
                break;
            case EquipPositionTypeE.CHEST:
                AwardSelfPosLab[3].gradientTop = Color.white;
                AwardSelfPosLab[3].gradientBottom = new Color(0.047f, 0.698f, 1.0f);
                break;
            case EquipPositionTypeE.SHOES:
                AwardSelfPosLab[4].gradientTop = Color.white;
                AwardSelfPosLab[4].gradientBottom = new Color(0.047f, 0.698f, 1.0f);
                break;
            case EquipPositionTypeE.NECKLACE:
                AwardSelfPosLab[5].gradientTop = Color.white;
                AwardSelfPosLab[5].gradientBottom = new Color(0.047f, 0.698f, 1.0f);
                break;
        }
    }
    // 将宠物所有部位文本的底部颜色还原
    public void CleanAllPetPosLab()
    {
        // Same reset as CleanAllPosLab, applied to the pet labels.
        for (int j = 0; j < 6; j++)
        {
            AwardPetPosLab[j].gradientBottom = new Color(0.639f, 0.431f, 0.212f);
        }
    }
    /// <summary>
    /// 宠物的装备的位置
    /// </summary>
    /// <param name="pos"></param>
    public void SetAllPetPosLab(int pos)
    {
        EquipmentCommon.EquipPositionTypeE e;
        e = (EquipmentCommon.EquipPositionTypeE)pos;
        // Uses the same position-to-slot mapping as SetAllPosLab, applied to the pet labels.
        switch (e)
        {
            case EquipPositionTypeE.WEAPON:
                AwardPetPosLab[0].gradientTop = Color.white;
                AwardPetPosLab[0].gradientBottom = new Color(0.047f, 0.698f, 1.0f);
                break;
            case EquipPositionTypeE.RING:
                AwardPetPosLab[1].gradientTop = Color.white;
                AwardPetPosLab[1].gradientBottom = new Color(0.047f, 0.698f, 1.0f);
                break;
            case EquipPositionTypeE.HEAD:
                AwardPetPosLab[2].gradientTop = Color.white;
                AwardPetPosLab[2].gradientBottom = new Color(0.047f, 0.698f, 1.0f);
                break;
            case EquipPositionTypeE.CHEST:
                AwardPetPosLab[3].gradientTop = Color.white;
                AwardPetPosLab[3].gradientBottom = new Color(0.047f, 0.698f, 1.0f);
                break;
            case EquipPositionTypeE.SHOES:
                AwardPetPosLab[4].gradientTop = Color.white;
                AwardPetPosLab[4].gradientBottom = new Color(0.047f, 0.698f, 1.0f);
                break;
            case EquipPositionTypeE.NECKLACE:
                AwardPetPosLab[5].gradientTop = Color.white;
                AwardPetPosLab[5].gradientBottom = new Color(0.047f, 0.698f, 1.0f);
                break;
        }
    }
    /// <summary>
    /// 是否可以领取 并改变领取按钮的颜色文本并显示是否播放领奖特效
    /// </summary>
    public void SetAllGetAward(bool isCanGet)
    {
        if (isCanGet)
        {
            // Skips the call if a delayed reveal is already pending or the effect is already
            // showing, so repeated true calls start only one coroutine.
            if (!isOpening && !AwardEffect.activeInHierarchy)
                StartCoroutine(ShowRewardEffect(0.5f));
        }
        else
        {
            // The unclaimable look is applied at once, with no delay, unlike the claimable look.
            GetSprite.enabled = false;
            AwardEffect.SetActive(false);

            NoGetSprite.enabled = true;
            GetLab.gradientBottom = new Color(0.361f, 0.361f, 0.361f);
            // Shrinking the parent's BoxCollider to zero size is how the button stops taking
            // clicks; ShowRewardEffect restores the size.
            GetSprite.transform.parent.GetComponent<BoxCollider>().size = Vector3.zero;
        }
    }
    /// <summary>
    /// 协程：延迟后显示可以领取奖励的界面和特效
    /// </summary>
    private IEnumerator ShowRewardEffect(float timer)
    {
        isOpening = true;
        // Unity stops the coroutine if this object is disabled during the wait, so OnDisable clears
        // isOpening to let later calls start it again.
        yield return new WaitForSeconds(timer);
        isOpening = false;
        GetSprite.enabled = true;
        AwardEffect.SetActive(true);
        //特殊处理bug
        GUIModel guiModel = AwardEffect.transform.parent.GetComponent<GUIModel>();
        // UpCount on the parent's GUIModel is reset to zero each time the effect is revealed.
        guiModel.UpCount = 0;
        NoGetSprite.enabled = false;
        GetLab.gradientBottom = new Color(0.98f, 0.84f, 0.62f);
        // Restores a clickable collider size on the button's parent once the claimable look is in
        // place.
        GetSprite.transform.parent.GetComponent<BoxCollider>().size = new Vector3(65.2f, 67.5f, 1.0f);
    }
    /// <summary>
    /// Called from OnDisable, so the rotating effect starts from the identity rotation each time
    /// the panel is shown again.
    /// </summary>
    public void ResetEffectRotation()
    {
        effectRotation.transform.localRotation = Quaternion.identity;
    }
    /// <summary>
    /// 设置文本需要的金钱
    /// </summary>
    /// <param name="gold"></param>
    public void SetCostGold(int gold)
    {
        CostGoldLab.text = gold.ToString();
    }
    /// <summary>
    /// 设置钻石的数量
    /// </summary> 
    /// <param name="diamond"></param>
    public void SetCostDiamond(string diamond)
    {
        CostDiamondLab.text = diamond;
    }
    /// <summary>
    /// 设置消耗钻石显示的图片
    /// </summary>
    /// <param name="icon"></param>
    public void SetCostDiamondIcon(string icon)
    {
        CostDiamondIcon.SetTexture(icon);
    }
    public void SetCanStrength(bool isEnable)
    {
        BtnEvent.ButtonEnable = isEnable;
    }
    /// <summary>
    /// 切换显示英雄或宠物的强化奖励
    /// </summary>
    /// <param name="isRole"></param>
    public void SetRoleAllAward(bool isRole)
    {
        if (isRole)
        {
            RoleAwardObj.SetActive(true);
            PetAwardObj.SetActive(false);
        }
        else
        {
            RoleAwardObj.SetActive(false);
            PetAwardObj.SetActive(true);
        }
    }

    /// <summary>
    /// 开始一键强化的星星特效
    /// </summary>
    /// <param name="curLv"></param>
    /// <param name="nextLv"></param>
    public void EffectStrengthEffect(int curLv, int nextLv)
    {
        // Only arms the animation; Update performs the ticks. Scaling the star boxes to one shows
        // them until Update hides them again when nextLv is reached.
        isOneKeyStrength = true;
        curPowerLv = curLv;
        nextPowerLv = nextLv;
        strengthEffectTime = 0.0f;
        starBoxTran.localScale = Vector3.one;
        starBox1Tran.localScale = Vector3.one;
    }
}
