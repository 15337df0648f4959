/*
 * Defines string keys that name each UI frame, and two static methods that gather some of those
 * keys into lists. Every key is a public const string, so other code names a frame through the
 * constant instead of retyping its text. RegisterFullScreenFrame returns a new list of 22 keys,
 * plus nine more when CommonTools.GetQulity reports low or middle quality.
 * RegisterNonEffectGUIFrame returns a new list of 21 keys no matter the setting. Neither method
 * keeps state between calls, so they can be called in any order, and RoomInside and LoginMain
 * appear in both lists.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// Has only const fields and static methods, so nothing needs to be constructed. The text of a
    /// key, not the name of its constant, is what goes into the lists the methods return.
    /// </summary>
    public class GUIFrameID
    {
        /// <summary>
        /// Each value is a compile-time const, so C# copies the text into every assembly that uses
        /// it; an assembly built against an old value keeps that text until it is rebuilt. The text
        /// here starts with a lower-case j while the constant name has a capital J.
        /// </summary>
        public const string FrameID_Joystick = "joystick";              //摇杆
        /// <summary>
        /// The constant name starts with lower-case common but the text is CommonDialog, so
        /// references should go through the constant rather than be typed by hand.
        /// </summary>
        public const string FrameID_commonDialog = "CommonDialog";      //公共Dialog
        public const string FrameID_Connecting = "Connecting";          //LoadingTips

        /// <summary>
        /// From here most constants hold exactly their own suffix as text, so FrameID_RoomList
        /// holds RoomList. The few exceptions are noted where they occur, because a key typed from
        /// the constant name would not match them. Keys should stay distinct, since two constants
        /// with equal text could not be told apart in the returned lists.
        /// </summary>
        public const string FrameID_RoomList = "RoomList";              //房间列表
        public const string FrameID_CreateRoom = "CreateRoom";          //创建房间
        public const string FrameID_RoomInside = "RoomInside";          //房间内界面
        public const string FrameID_Revive = "Revive";                  //复活界面
        public const string FrameID_Lottery = "Lottery";                //抽奖
        public const string FrameID_PVPReport = "PVPReport";            //PvP战报
        public const string FrameID_PVPCupsReport = "PVPCupsReport";    //PvP Cups战报
        public const string FrameID_MainPlayerInfo = "MainPlayerInfo";  //玩家信息界面
        public const string FrameID_BattlePlayerInfo = "BattlePlayerInfo";  //玩家战斗界面
        public const string FrameID_MainCityFunc = "MainCityFunc";      //房间内主界面
        /// <summary>
        /// Bag is one of the nine keys that RegisterFullScreenFrame adds only on low or middle
        /// quality, so whether it counts as full-screen depends on the quality reading when the
        /// list is built.
        /// </summary>
        public const string FrameID_Bag = "Bag";                        //背包
        public const string FrameID_Profile = "Profile";                //玩家信息
        public const string FrameID_CommonInput = "CommonInput";        //好友申请
        public const string FrameID_Skill = "Skill";                    //技能界面
        public const string FrameID_PvPRevive = "PvPRevive";            //PvP复活
        public const string FrameID_TeamMembers = "TeamMembers";        //队伍显示
        public const string FrameID_LoginAndRegisterDialog = "LoginAndRegisterDialog";          //登陆界面
        /// <summary>
        /// The text is LoginMainUI, not LoginMain, so the constant name and the key differ here.
        /// This key is placed in both returned lists.
        /// </summary>
        public const string FrameID_LoginMain = "LoginMainUI";          //登陆主界面
        public const string FrameID_CreateCharacter = "CreateCharacter";  //创建角色
        public const string FrameID_MyCharacter = "MyCharacter";        //我有角色界面
        public const string FrameID_ChangeCharacter = "ChangeCharacter";//切换角色
        public const string FrameID_ServersList = "ServersList";        //服务器界面        
        public const string FrameID_Chat = "Chat";                      //聊天系统        
        public const string FrameID_PrivateChat = "PrivateChat";        //私聊神系统        
        public const string FrameID_Equipment = "Equipment";            //角色界面
        public const string FrameID_BattleTime = "BattleTime";          //战斗时间
        public const string FrameID_BattleName = "BattleName";          //战斗名字
        public const string FrameID_Combo = "Combo";                    //连击
        public const string FrameID_Pet = "Pet";                        //宠物
        public const string FrameID_PetSkillOpen = "PetSkillOpen";       //宠物技能开启
        public const string FrameID_PetSkillUp = "PetSkillUp";            //宠物技能升级
        public const string FrameID_PetPromote = "PetPromote";          //宠物升阶
        public const string FrameID_PetCulture = "PetCulture";          //宠物培养
        public const string FrameID_Task = "Task";                      //任务栏
        public const string FrameID_TaskTalk = "TaskTalk";              //任务NPC对话
        public const string FrameID_DailyTask = "DailyTask";            //日常任务
        public const string FrameID_SamsaraTower = "SamsaraTower";      //轮回塔
        public const string FrameID_SamsaraReport = "SamsaraReport";      //轮回塔战报
        public const string FrameID_GuideDialog = "GuideDialog";      //新手引导对话框
        public const string FrameID_Announcement = "Announcement";      //公告
        public const string FrameID_WinText = "WinText";                //胜利字体
        public const string FrameID_Feedback = "Feedback";                  //反馈
        public const string FrameID_MonsterGuide = "MonsterGuide";          //怪物引导界面
        /// <summary>
        /// ActorBlood has no note beside it, but RegisterNonEffectGUIFrame includes it among its 21
        /// keys.
        /// </summary>
        public const string FrameID_ActorBlood = "ActorBlood";
        /// <summary>
        /// The constant name spells DisConnect with a capital C, while the text is Disconnect.
        /// </summary>
        public const string FrameID_DisConnect = "Disconnect";            //由于物理操作断开连接
        public const string FrameID_BossShout = "BossShout";            //boss喊话
        public const string FrameID_Notice = "Notice";                    //小喇叭
        public const string FrameID_PurchaseDialog = "PurchaseDialog";      //征购对话框
        public const string FrameID_MemberInfo = "MemberInfo";              //队员资料
        public const string FrameID_ResourcePVE = "ResourcePVE";            //资源副本
        public const string FrameID_PVPRoomList = "PVPRoomList";            //PVP房间列表
        public const string FrameID_SelectDialog = "SelectDialog";          //选择款
        public const string FrameID_SingleMatch = "SingleMatch";            //单人匹配界面
        public const string FrameID_WantedList = "WantedList";              //悬赏列表
        public const string FrameID_WantedReport = "WantedReport";          //悬赏战报
        public const string FrameID_Card = "Card";                          //卡片系统
        public const string FrameID_Partner = "Partner";                    //搭档系统
        public const string FrameID_Swallow = "Swallow";                    //吞噬系统
        public const string FrameID_FlyUp = "FlyUp";                        //飞升系统
        public const string FrameID_EffectOpenSkillLock = "EffectOpenSkillLock";//开启技能锁动画
        public const string FrameID_CumulativeLandGift = "CumulativeLandGift";//累计登陆礼包
        public const string FrameID_TargetGift = "TargetGift";                //目标礼包
        public const string FrameID_ResetMedicine = "ResetMedicine";        //技能重置药水
        public const string FrameID_Mail = "Mail";                  //邮箱
        public const string FrameID_MailContent = "MailContent";    //邮箱
        public const string FrameID_EffectBossBorn = "EffectBossBorn";      //Boss出生
        public const string FrameID_MapPortal = "MapPortal";                //地图传送
        public const string FrameID_Vip = "Vip";                            //VIP
        public const string FrameID_Battle_PVP_Score = "Battle_PVP_Score";  //PVP分数
        public const string FrameID_ToolTips = "ToolTips";      //ToolTip
        public const string FrameID_StaminaBuy = "StaminaBuy";      //购买体力
        public const string FrameID_TextTip = "TextTip";          //飘字
        public const string FrameID_Ranking = "Ranking";          //主界面排行
        public const string FrameID_ProtectPartner = "ProtectPartner";      //护送搭档
        public const string FrameID_PartnerBag = "PartnerBag";          //搭档仓库
        public const string FrameID_Illustration = "Illustration"; //插画
        public const string FrameID_Shop = "Shop"; //商城
        public const string FrameID_AwardTip = "AwardTip"; //战斗奖励轻量化提示
        public const string FrameID_TaskAward = "TaskAward"; //任务奖励界面
        public const string FrameID_LevelUp = "LevelUp"; //成长提示界面
        public const string FrameID_ObtainTips = "ObtainTips"; //获得提示界面
        public const string FrameID_Recharge = "Recharge";//充值
        public const string FrameID_RechargeBuy = "RechargeBuy";//充值
        public const string FrameID_ServerUI = "ServerUI";//开服活动界面
        public const string FrameID_ReceiveStamina = "ReceiveStamina";//领取体力
        public const string FrameID_ActiveCode = "ActiveCode";//激活码界面
        public const string FrameID_SinglePveMap = "SinglePveMap";//进化挑战
        public const string FrameID_SinglePveMapInfo = "SinglePveMapInfo";//进化挑战章节信息
        public const string FrameID_Sign = "Sign";//签到界面
        public const string FrameID_NewPackage = "NewPackage";//新封测领礼包界面
        public const string FrameID_Seting = "Seting";//系统设置界面 

        public const string FrameID_NoEnoughCoin = "NoEnoughCoin";//当没有足够的羽毛时

        public const string FrameID_Weapon = "Weapon";//神器
        public const string FrameID_CompetitiveReward = "CompetitiveReward";//竞技积分
        public const string FrameID_Constellation = "Constellation";//星座
        public const string FrameID_BattleAccounts = "BattleAccounts";//战斗结算界面
        public const string FrameID_LuckyCat = "LuckyCat";//招财猫界面
        public const string FrameID_Activity = "Activity";//活动界面
        public const string FrameID_FlyStar = "FlyStar";//形象界面
        public const string FrameID_OpenTreasure = "OpenTreasure";//积分夺宝
        public const string FrameID_FightTip = "FightTip";//战力提升
        public const string FrameID_EquipJewelUp = "EquipJewelUp";//装备宝石升级界面
        public const string FrameID_EquipOneKeyStrength = "EquipOneKeyStrength";//一键强化装备界面
        public const string FrameID_RankingUI = "RankingUI";//排行界面    
        public const string FrameID_BattleActivity = "BattleActivity";//活动中心  
        public const string FrameID_DownLoad = "DownLoad";//下载界面
        public const string FrameID_Privileged = "Privileged";//隐藏坐骑界面
        public const string FrameID_ActivityIntroduction = "ActivityIntroduction";//活动介绍界面
        public const string FrameID_ActivityFinish = "ActivityFinish";//活动等级结算界面
        public const string FrameID_ActivityMainUI = "ActivityMainUI";//排位赛主界面
        public const string FrameID_BossBattle = "BossBattle";//首领战不死boss
        public const string FrameID_BossRevive = "BossRevive";//首领战复活界面
        public const string FrameID_UpCourage = "UpCourage";//第二层提升信心界面
        public const string FrameID_CountDown = "CountDown";//倒计时
        public const string FrameID_SamsaraTowerReward = "SamsaraTowerReward";//轮回塔单层奖励
        public const string FrameID_SamsaraTowerTips = "SamsaraTowerTips";//轮回塔层数提升
        public const string FrameID_BattleTask = "BattleTask";//挑战限时任务
        public const string FrameID_FriendMenu = "FriendMenu";//好友菜单
        public const string FrameID_PackageDownLoad = "PackageDownLoad";//封测下载
        public const string FrameID_PetEvolutionSuccess = "PetEvolutionSuccess";//宠物加强界面                                                          
        public const string FrameID_PetDefend = "PetDefend";//邀请宠物守护界面
        public const string FrameID_PetDefendPage = "PetDefendPage";//宠物守护拖动页界面
        public const string FrameID_Dig = "Dig";//挖宝护送界面
        public const string FrameID_OpenTreasureEffect = "OpenTreasureEffect";//积分夺宝组队获得积分提示
        public const string FrameID_WinTap = "WinTap";//对话界面新
        public const string FrameID_ExpTask = "ExpTask";//日常支线任务
        public const string FrameID_ExpTaskCancle = "ExpTaskCancle";//日常支线任务终止任务
        public const string FrameID_ExpTaskRefresh = "ExpTaskRefresh";//日常支线任务刷新
        public const string FrameID_Pass = "Pass";//天坛战
        public const string FrameID_PassShop = "PassShop";//破关商店
        public const string FrameID_PassWin = "PassWin";//天坛战胜利壳子
        public const string FrameID_PetEquipSynthesise = "PetEquipSynthesise";//神符合成界面
        public const string FrameID_PetOpenTreasure = "PetOpenTreasure";//宠物夺宝组队界面
        public const string FrameID_PetBag = "PetBag";//宠物神符界面
        public const string FrameID_PetBagShow = "PetBagShow";//宠物神符详情界面
        public const string FrameID_PetOpenTreasureEffect = "PetOpenTreasureEffect";//宠物夺宝组队获得积分提示
        public const string FrameID_MenuListUI = "MenuListUI";//活动菜单列表

        public const string FrameID_MaterialTip = "MaterialTip";//通用物品获取界面
        public const string FrameID_WantedRanking = "WantedRanking";//悬赏积分马达
        public const string FrameID_WantedReward = "WantedReward";//悬赏积分马达
        public const string FrameID_IWantStronger = "IWantStronger";//提升战力
        public const string FrameID_InviteFriend = "InviteFriend";//邀请好友
        public const string FrameID_InviteRequest = "InviteRequest";//邀请结果提示
        public const string FrameID_TaskGuide = "TaskGuide";//任务引导简易
        public const string FrameID_PayConfirm = "PayConfirm";//支付界面
        public const string FrameID_MyGuild = "MyGuild";//我的公会
        public const string FrameID_MyGuildContribute = "MyGuildContribute";//我的公会贡献领取
        public const string FrameID_RechargeEffect = "RechargeEffect";//充值成功获得军团军饷界面
        public const string FrameID_LoginPlatformSelect = "LoginPlatformSelect";//平台选择界面
        public const string FrameID_Guild = "Guild";//军团
        public const string FrameID_StaminaTips = "StaminaTips";//体力不足屏幕飘字
        public const string FrameID_PetDegrade = "PetDegrade";//魂兽降级
        public const string FrameID_TipBox = "TipBox";//通用Tips解锁提示背景
        public const string FrameID_GuildStatus = "GuildStatus";//军团状态提示
        public const string FrameID_SkipGuide = "SkipGuide";//跳过新手指引选择框
        public const string FrameID_Exchange = "Exchange";//兑换界面
        public const string FrameID_SinglePvp = "SinglePvp";//单挑匹配界面
        public const string FrameID_SinglePvpMatch = "SinglePvpMatch";//单挑匹配流程界面
        public const string FrameID_SinglePvpReward = "SinglePvpReward";//单挑匹配失败奖励界面
        /// <summary>
        /// GuildBattle is one of the 22 keys that RegisterFullScreenFrame adds regardless of
        /// quality.
        /// </summary>
        public const string FrameID_GuildBattle = "GuildBattle";//军团争霸界面
        public const string FrameID_GuildBattleReport = "GuildBattleReport";//军团战战报界面
        public const string FrameID_Wing = "Wing";//契约界面
        public const string FrameID_GuildTotem = "GuildTotem";//军团图腾
        public const string FrameID_WingEffect = "WingEffect";//契约升级成功界面
        public const string FrameID_GuildOnlinePerpare = "GuildOnlinePerpare";//军团战即时战准备界面
        public const string FrameID_GuildOnlineCountdown = "GuildOnlineCountdown";//军团战倒计时界面
        public const string FrameID_GuildOnlineReward = "GuildOnlineReward";//军团战结算界面
        public const string FrameID_GuildOnlineCalling = "GuildOnlineCalling";//军团战通知界面
        public const string FrameID_GuildOnlineRecover = "GuildOnlineRecover";//军团战断网恢复界面

        /// <summary>
        /// Tournament is also added to the full-screen list on every call, next to GuildBattle.
        /// </summary>
        public const string FrameID_Tournament = "Tournament";//大乱斗
        public const string FrameID_TournamentRankRewardList = "TournamentRankRewardList";//大乱斗排行榜
        public const string FrameID_TournamentAccounts = "TournamentAccounts";//大乱斗结算

        public const string FrameID_ExceedLimit = "ExceedLimit";//突破副本
        public const string FrameID_ExceedLimitReward = "ExceedLimitReward";//突破奖励
        public const string FrameID_ExceedLimitHint = "ExceedLimitHint";//突破悬赏界面
        public const string FrameID_ExceedLimitFinish = "ExceedLimitFinish";//突破结算界面
        public const string FrameID_ResourceTask = "ResourceTask";//资源目标

        public const string FrameID_FriendsKr = "FriendsKr";//好友帮助功能界面
        public const string FrameID_SkillRuneActivate = "SkillRuneActivate";//技能符文激活界面
        public const string FrameID_WinHint = "WinHint";//Boss胜利界面
        public const string FrameID_SecretShop = "SecretShop";//秘密商店
        public const string FrameID_Protocol = "Protocol";//服务器协议
        public const string FrameID_GoogleActivity = "GoogleActivity";//google活动
        public const string FrameID_ProtocolInfo = "ProtocolInfo";//账号协议
        public const string FrameID_ShopItemBuyConfirm = "ShopItemBuyConfirm";//商品购买确认

        /// <summary>
        /// Homeland is the last key that RegisterFullScreenFrame adds regardless of quality.
        /// </summary>
        public const string FrameID_Homeland = "Homeland";//家园主菜单
        public const string FrameID_GodTree = "GodTree";//神树升级界面
        public const string FrameID_HomelandMessageBoard = "HomelandMessageBoard";//家园留言板界面
        public const string FrameID_HomelandGuard = "HomelandGuard";//家园驻守界面
        public const string FrameID_HomelandOccupation = "HomelandOccupation";//家园占领界面
        public const string FrameID_HomelandFight = "HomelandFight";//家园战斗界面
        public const string FrameID_HomelandMolest = "HomelandMolest";//家园占领界面
        public const string FrameID_FightChat = "FightChat";//战斗中聊天
        public const string FrameID_Jingling = "Jingling";//精灵界面
        public const string FrameID_JinglingSkill = "JinglingSkill";//精灵技能学习
        public const string FrameID_Raffle = "Raffle"; //惊喜助力界面
        public const string FrameID_LuckyRunner = "LuckyRunner"; //幸运奔跑界面
        public const string FrameID_MultiFightUI = "MultiFightUI";//多人战斗界面
        public const string FrameID_MultiFightFinish = "MultiFightFinish";//多人战斗限制结算界面
        /// <summary>
        /// These two constants use the prefix FrameId instead of FrameID, so references must use
        /// that exact spelling.
        /// </summary>
        public const string FrameId_MultiFightEnter = "MultiFightEnter";//多人战斗进入界面
        /// <summary>
        /// The text is MultifightDead with a lower-case f, unlike the capital F in the constant
        /// name, so a key typed from the name would not match.
        /// </summary>
        public const string FrameId_MultiFightDead = "MultifightDead";//多人战斗死亡界面
        public const string FrameID_EmotionChat = "EmotionChat";//表情选择
        public const string FrameID_CounterpartEnter = "CounterpartEnter";//比翼鸟进入界面
        public const string FrameID_CounterpartRoomList = "CounterpartRoomList";//比翼鸟房间列表请界面
        public const string FrameID_CounterpartRoom = "CounterpartRoom";//比翼鸟房间请界面
        public const string FrameID_CounterpartReward = "CounterpartReward";//比翼鸟奖励界面
        public const string FrameID_CounterpartThroughReward = "CounterpartThroughReward";//比翼鸟历史最高连通关
        public const string FrameID_CounterpartTalk = "CounterpartTalk";//比翼鸟对话界面
        public const string FrameID_PortalDoor = "PortalDoor";//传送门界面
        public const string FrameID_Commentgame = "Commentgame";//评价游戏界面
        public const string FrameID_SinglePVERoomList = "SinglePVERoomList";//单人PVE房间列表界面
        public const string FrameID_SinglePVERoom = "SinglePVERoom";//单人PVE房间界面
        public const string FrameID_SinglePVEReward = "SinglePVEReward";//单人PVE奖励界面
        public const string FrameID_SinglePVEEnter = "SinglePVEEnter";//单人PVE入口界面

        public const string FrameID_ActivityList = "ActivityList";//通用PVE活动挑战界面
        public const string FrameID_WorldBoss = "WorldBoss";//世界Boss狩猎界面
        public const string FrameID_WorldBossActivity = "WorldBossActivity";//世界Boss界面
        public const string FrameID_WorldBossFinish = "WorldBossFinish";//世界Boss界面
        public const string FrameID_WorldBossStamina = "WorldBossStamina";//世界Boss体力不足界面
        /// <summary>
        /// The constant name ends in lower-case checkage, while the text begins with a capital C.
        /// </summary>
        public const string FrameID_checkage = "Checkage";//通用PVE体力
        public const string FrameID_JapanLoginDialog = "JapanLoginDialog";//日本空间登陆界面
        public const string FrameID_SetPassWord = "SetPassWord";//设置二级密码界面
        public const string FrameID_ActivityLevelRank = "ActivityLevelRank";//属性专属奖励
        public const string FrameID_ActivityRewardInstruction = "ActivityRewardInstruction";//领奖说明
        /// <summary>
        /// Both the constant suffix and its text are lower-case assess, unlike the capitalised
        /// suffixes around it.
        /// </summary>
        public const string FrameID_assess = "assess";//评价领体力
        public const string FrameID_TeamEnter = "TeamEnter";//活动组队入口界面
        public const string FrameID_TeamCustomList = "TeamCustomList";//活动组队好友匹配自建房间列表界面
        public const string FrameID_TeamMemberInvite = "TeamMemberInvite";//活动组队邀请好友界面
        public const string FrameID_TeamRoomList = "TeamRoomList";//活动组队赏金降临房间列表
        public const string FrameID_TeamRoom = "TeamRoom";//世界BOSS活动组队界面
        public const string FrameID_TeamMultiRoom = "TeamMultiRoom";//多人会战活动组队界面
        public const string FrameID_TeamNumberInput = "TeamNumberInput";//组队房间号信息输入界面
        public const string FrameID_BossTeam = "BossTeam";//BOSS组队速配
        public const string FrameID_HalloweenTeam = "HalloweenTeam";//万圣节组队速配
        public const string FrameID_HelpList = "HelpList";//帮助列表界面
        public const string FrameID_TalkCustom = "TalkCustom";//物品使用对话界面
        public const string FrameID_SamsaraTowerEnter = "SamsaraTowerEnter";//夏活入口界面
        public const string FrameID_SamsaraTowerRank = "SamsaraTowerRank";//排行榜界面
        public const string FrameID_CommonActivityDescribe = "CommonActivityDescribe";//通用活动说明界面
        public const string FrameID_TeamRevive = "TeamRevive";//会战死亡复活界面
        public const string FrameID_TeamStaminaBuy = "TeamStaminaBuy";//多人活动体力界面
        public const string FrameID_LevelUpAndEvolve = "LevelUpAndEvolve";//进化界面 

        public const string FrameID_DynamicAnnouncement = "DynamicAnnouncement"; //动态公告
        public const string FrameID_CommonBuy = "CommonBuy";//通用获取印记快捷购买界面

        public const string FrameID_TreasureShow = "TreasureShow"; //宝藏展示
        public const string FrameID_JPTreasure = "JPTreasure"; //宝藏展示
        public const string FrameID_JPTreasureEffect = "JPTreasureEffect"; //宝藏展示
        public const string FrameID_JPTreasureShow = "JPTreasureShow"; //宝藏展示

        public const string FrameID_Sweet = "Sweet"; //甜度界面
        public const string FrameID_SweetReward = "SweetReward"; //甜度奖励界面

        /// <summary>
        /// SevenTarget is the last constant and appears in neither returned list.
        /// </summary>
        public const string FrameID_SevenTarget = "SevenTarget"; //七日目标

        /// <summary>
        /// 全屏显现的GUIFrame，用于设定Listener
        /// </summary>
        public static List<string> RegisterFullScreenFrame()
        {
            // A new list is made on every call, so a caller can add to or remove from the result
            // without changing what later calls return. The fixed keys come first, in the order
            // shown, and the quality-dependent keys follow them.
            List<string> frameList = new List<string>();

            //框架级界面
            frameList.Add(FrameID_RoomList);
            // With the RoomList entry just above, the keys from here through Homeland give 22
            // entries that are added on every call. None of them repeats, so the list holds no
            // duplicates.
            frameList.Add(FrameID_CreateRoom);
            // RoomInside is also returned by RegisterNonEffectGUIFrame, so a frame key can belong
            // to both groups at once.
            frameList.Add(FrameID_RoomInside);
            frameList.Add(FrameID_Skill);
            // LoginMain adds the text LoginMainUI, and like RoomInside it is in both lists.
            frameList.Add(FrameID_LoginMain);
            frameList.Add(FrameID_Equipment);
            frameList.Add(FrameID_PVPRoomList);
            frameList.Add(FrameID_WantedList);
            frameList.Add(FrameID_Card);
            frameList.Add(FrameID_Swallow);
            frameList.Add(FrameID_FlyUp);
            frameList.Add(FrameID_ProtectPartner);
            frameList.Add(FrameID_Illustration);
            frameList.Add(FrameID_SinglePveMap);
            frameList.Add(FrameID_Constellation);
            frameList.Add(FrameID_Dig);
            frameList.Add(FrameID_Pass);
            frameList.Add(FrameID_WinTap);
            frameList.Add(FrameID_SinglePvp);
            frameList.Add(FrameID_GuildBattle);
            frameList.Add(FrameID_Tournament);
            // This is the last key added regardless of quality. If GetQulity returns anything
            // other than low or middle, the returned list ends here with 22 keys.
            frameList.Add(FrameID_Homeland);

            // GetQulity is called once or twice: if the first call returns low, the short-circuit
            // || skips the second call. The setting is read each time the method runs, so a
            // quality change affects only lists built after it. For example, a low or middle
            // result grows the list from 22 to 31 keys, and any other result leaves it at 22.
            if (CommonTools.GetQulity() == CommonTools.SysQulityE.low ||
               CommonTools.GetQulity() == CommonTools.SysQulityE.middle
            )
            {
                // These nine keys count as full-screen only on the lower quality settings. They
                // are appended after the 22 fixed keys, so their positions in the list start at
                // index 22.
                frameList.Add(FrameID_Bag);
                frameList.Add(FrameID_Profile);
                frameList.Add(FrameID_Shop);
                frameList.Add(FrameID_BattleActivity);
                frameList.Add(FrameID_CumulativeLandGift);
                frameList.Add(FrameID_LuckyCat);//招财猫界面
                frameList.Add(FrameID_Activity);//活动界面
                frameList.Add(FrameID_MyGuild);
                frameList.Add(FrameID_Guild);
            }

            // The returned list is never empty. It holds 22 or 31 keys depending on the quality
            // branch, with no key repeated.
            return frameList;
        }

        /// <summary>
        /// Gets the register GUIFrame.归纳无显影数据的GUIFrame
        /// </summary>
        public static List<string> RegisterNonEffectGUIFrame()
        {
            // As with the full-screen list, a new list is created on each call. Here the keys are
            // added in a fixed order with no condition, so every call returns the same 21 keys.
            List<string> frameList = new List<string>();
            frameList.Add(FrameID_Joystick);
            frameList.Add(FrameID_MainCityFunc);
            // RoomInside and LoginMain are in the full-screen list as well, so code that handles
            // both groups will meet these two keys in each.
            frameList.Add(FrameID_RoomInside);
            frameList.Add(FrameID_LoginMain);
            // Notice is the fifth key in the list; the sixteen added after it bring the total to
            // 21.
            frameList.Add(FrameID_Notice);

            // The remaining 16 keys are appended in the order shown, after the five above. None
            // repeats an earlier entry, and none is in the full-screen list.
            frameList.Add(FrameID_Battle_PVP_Score);
            frameList.Add(FrameID_BossBattle);
            frameList.Add(FrameID_BattleTime);
            frameList.Add(FrameID_BattleName);
            frameList.Add(FrameID_Combo);
            frameList.Add(FrameID_BattleTask);
            frameList.Add(FrameID_ActivityMainUI);
            frameList.Add(FrameID_MonsterGuide);
            frameList.Add(FrameID_TeamMembers);
            frameList.Add(FrameID_MainPlayerInfo);
            // ActorBlood is the only key in this list whose constant has no note beside its
            // declaration.
            frameList.Add(FrameID_ActorBlood);
            frameList.Add(FrameID_ObtainTips);
            frameList.Add(FrameID_FightTip);
            frameList.Add(FrameID_RankingUI);
            frameList.Add(FrameID_BossShout);
            frameList.Add(FrameID_MultiFightUI);
            // The result always holds the same 21 keys. Unlike RegisterFullScreenFrame, this
            // method does not read the quality setting.
            return frameList;
        }
    }
}
