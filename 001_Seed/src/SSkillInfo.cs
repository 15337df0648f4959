/*
 * Plain configuration records with no logic, describing how a skill plays. SSkillInfo holds the
 * settings for one skill and points to SAnimationInfo records for its cast, channel, stop and hurt
 * phases. Each SAnimationInfo carries four effect slots, two sound slots, timings for
 * invulnerability and stiffness, movement, a box collision set and camera shake. SEffectInfo
 * describes one spawned effect, and SBoxCollisionInfo keeps its per-box settings in parallel
 * lists. SkillInfoManager stores the SSkillInfo records in a dictionary keyed by id.
 */
using System.Collections.Generic;
using UnityEngine;

//==================技能配置表格 一一对应=====================
public class SSkillInfo
{
    /// <summary>
    /// Defaults to -1. SkillInfoManager takes its dictionary key as a separate argument, so nothing
    /// here ties this field to that key.
    /// </summary>
    public int skillId = -1;
    public string skillName;
    public bool isForce;        //如果该技能在cd状态下还在释放，为true时强制解除cd，释放技能
    public bool isAllowRotation;           //允许旋转
    public float rotationSpeed;            //转身速度
    public float skillEffectCastTime;
    public float targetRange;        //目标最大范围
    public SEffectInfo skillEffect;        //特效配置
    public SAnimationInfo castAnimation;        //释放动作配置
    public SAnimationInfo channelAnimation;
    public SAnimationInfo stopAnimation;        //停止动作配置
    public SAnimationInfo hurtAnimation;        //受击动作配置
    public SAnimationInfo hurtContinueAnimation;        //持续受击
    public SAnimationInfo hurtStopAnimation;        //停止受击
}

//==============动作配置===========
public class SAnimationInfo
{
    /// <summary>
    /// Members start at 1, so a field of this type left at its zero default matches no named
    /// member; that is why the type field below is initialised to ONCE.
    /// </summary>
    public enum SAnimationType    //动作类型（次类型代表动作执行的次数）
    {
        ONCE = 1,     //一次
        LOOP = 2,    //多次
        FIXED = 3  //策划自定时间（动作时长不够就循环播放）
    }

    public enum SCameraShakeType
    {
        UP = 1
    }

    public SAnimationInfo(){}

    public SAnimationType type = SAnimationType.ONCE;       
    public string animationName;                //动作名字

    /// <summary>
    /// Read only for FIXED; for ONCE and LOOP this value has no role.
    /// </summary>
    public float fixedTime;    //仅当type为固定次数时才使用，此时animation will freeze at last frame(定格动作技能)//动作时长

    public bool isLockTarget;       //是否持续追逐目标

    public bool isAllowRotation;     //是否允许转身

    /// <summary>
    /// Effect slots 1 to 4 each use the same five fields, told apart by the digit suffix; an
    /// unassigned effect info stays null.
    /// </summary>
    public SEffectInfo effectInfo1;    //特效
    public bool isMultiEffect1;     //是否将effectinfo复制多次
    public int effect1Count;      //复制的个数

    public float effect1Time;    //特效出现时间
    public float castEffectTime1;     //实际动作时间

    public SEffectInfo effectInfo2;
    public bool isMultiEffect2;
    public int effect2Count;
    public float effect2Time;
    public float castEffectTime2;

    public SEffectInfo effectInfo3;
    public bool isMultiEffect3;
    public int effect3Count;
    public float effect3Time;
    public float castEffectTime3;

    public SEffectInfo effectInfo4;
    public bool isMultiEffect4;
    public int effect4Count;
    public float effect4Time;
    public float castEffectTime4;

    public float startEndureTime;         //动作无敌时间
    public bool isEndureAllAni;          //是否全程无敌
    public float endureTime;             //无敌时间

    public bool isStiffAllAni;            //声明此动作是僵直动作（也会有动作时间）
    public bool isFaint;                 //定身效果
    public float stiffTime;              //僵直动作时间

    public bool isUseTrack;     //是否使用动作轨迹
    public float speed;     //动作轨迹的速率

    public string soundName;    //动作声音配置
    public float startSoundTime;                 //声音播放时间
    public bool isSoundLoop;
    public float soundIntervalTime;

    public string soundName2;       //第二个声音
    public float startSoundTime2;
    public bool isSoundLoop2;
    public float soundIntervalTime2;

    public bool isMove;           //在动作时是否前后移动
    public float moveSpeed;      //前后移动的速度

    //移动时是否进行碰撞检测
    public bool isMoveCollision = true;

    public bool isRepairPos;   //纠正位置（跳跃不需要）
    public bool isReverse;    //倒放动作

    /// <summary>
    /// Null until assigned, unlike the list fields inside SBoxCollisionInfo, which start as empty
    /// lists.
    /// </summary>
    public SBoxCollisionInfo boxCollisionInfo;   //碰撞配置

    public float cameraShakeStartTime;    //技能攻击中震动时间
    public float cameraShakeTime;      //震动持续时间
    /// <summary>
    /// Initialised explicitly because UP = 1 and the zero default would name no shake type.
    /// </summary>
    public SCameraShakeType cameraShakeType = SCameraShakeType.UP;    //震动方向
    public float cameraShakeAmount = 0.5f;      //震动幅度  
}

//===============碰撞配置==============
public class SBoxCollisionInfo
{

    //配置最后一击特殊效果
    public bool isUseLastHurt;        //是否使用多段击效果
    /// <summary>
    /// Only meaningful when isUseLastHurt is true.
    /// </summary>
    public int lastHurtSkillId;     //最后一击效果的技能id

    //因为一个动作碰撞可能包含很多个碰撞盒，因此将所有的碰撞参数都放到list中
    public List<string> parentNameList = new List<string>();    //碰撞盒的父结点
    public List<Vector3> parentPosList = new List<Vector3>();  //碰撞盒相对parent的位置
    public List<Vector3> localPosList = new List<Vector3>();  //碰撞盒相对角色的位置
    public List<Vector3> boxSizeList = new List<Vector3>();  //碰撞盒的大小

    //多帧产生 碰撞逻辑
    public List<float> startTimeList = new List<float>();
    public List<float> lengthTimeList = new List<float>();

    //多段伤害控制
    public List<int> attackCountList = new List<int>();
    public List<float> attackStepTimeList = new List<float>();

    public List<bool> isStaticList = new List<bool>();
}

//=================特效配置=============
public class SEffectInfo 
{
    public enum EffecthookType
    {
        HOOK = 1,
        DEFINE = 2,
        HOOKFOLLOW = 3,
        DEFINEFOLLOW = 4
    }

    /// <summary>
    /// NONE is 0, so an unset lockType already means no special handling, unlike hookType, which
    /// needs its HOOK initialiser.
    /// </summary>
    public enum EffecLockType
    {
        NONE = 0,      //不需要特殊处理
        TARGETPOSITION = 1,   //初始位置放在目标位置
        TARGETDIRECTION = 2, //朝向目标方向
        TARGETTRACK = 3,      //追踪目标
        PLAYERTRACK = 4,     //追踪自己
        TARGETFOLLOW = 5     //跟随目标
    }

    public string effectName;       //特效名字
    public string resName;      //资源名字
    public bool isAutoDestroy;      //特效是否自动销毁
    public float destroyTime;  //自动销毁时间
    public int showLevel;    //特效显示等级
    public string hookName;       //挂接点
    public EffecthookType hookType = EffecthookType.HOOK;    //挂接特效类型
    public Vector3 definePos = Vector3.zero;    //定义出现的位置
    public float speed;  //特效飞行的速度
    public float distance;       //特效飞行的最大距离

    public bool isCollisionDestroy;     //飞行遇到障碍是否销毁
    public SBoxCollisionInfo boxCollisionInfo;

    public EffecLockType lockType;       //追踪方式
    public string soundName;       //播放声音的名字

    /// <summary>
    /// Defaults to true, unlike the other flags here, which default to false.
    /// </summary>
    public bool isBreakDestory = true;    //手动调用销毁时，是否销毁特效
}
