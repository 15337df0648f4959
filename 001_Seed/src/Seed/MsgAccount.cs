/*
 * Builds and sends account and role protobuf requests to the server and handles the replies, with
 * each request using its own message ID built by SysUtil.MsgIdSplice from two numbers. Every Send
 * method fills a request, serializes it to bytes, wraps it in a NetMsg and passes it to the
 * network manager. The Response methods read the reply's bytes, with the birthday reply the only
 * one that doesn't, and update shared static state or UI. Replies decide the next step: a role
 * list reply opens either role selection or role creation, and a create reply asks for the list
 * again. Senders that open the connecting indicator rely on the matching response to close it.
 */
using System;
using UnityEngine;
using Seed;

namespace Seed
{
class MsgAccount
{

    /// <summary>
    /// Collects the stored token, device model, platform and OS IDs, OS string and extra
    /// parameters; the push token field is set only when the device token is non-empty.
    /// </summary>
    public static void SendLogin()
    {
        account.Login msg = new account.Login();
        msg.token = SysDef.Account_Token;
        msg.device_info = SystemInfo.deviceModel;
        msg.platform = PlatformDefine.getPlatformID();
        msg.os_type = PlatformDefine.getOsTypeID();
        msg.os = SystemInfo.operatingSystem;
        msg.extra_info = PlatformDefine.extparams;
        if (PlatformDefine.deviceToken.Length > 0)
        {
            msg.push_token = PlatformDefine.deviceToken;
        }
        byte[] value = SysUtil.GetByteFromProtoBuf(msg);
        NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(5, 0), value);
        App.game.netMgr.SendMsg(netMsg);
    }

    //服务器登录回复
    public static void ResponseLogin(NetMsg msg)
    {
        account.LoginResponse rMsg = new account.LoginResponse();
        rMsg = SysUtil.DeserializeProtobuf<account.LoginResponse>(msg.Value);
        // A set lockedAt means the account is locked: loading ends and a dialog shows the lock
        // time as year, month, day, hour and minute, with AccountBeLocked as its callback, and
        // none of the login state below is stored.
        if (SysUtil.HasValue(rMsg.lockedAt))
        {
            App.game.sceneMgr.EndLoading();
            //显示时间对话框
            DateTime lockedDate = TimeMgr.FormatStamp(rMsg.lockedAt);
            string lockedYear = lockedDate.Year.ToString();
            string lockedMonth = lockedDate.Month.ToString();
            string lockedDay = lockedDate.Day.ToString();
            string lockedHour = lockedDate.Hour.ToString();
            string lockedMinute = lockedDate.Minute.ToString();
            CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(700324, lockedYear, lockedMonth, lockedDay, lockedHour, lockedMinute), String.Empty, AccountBeLocked, false);
            return;
        }
        // On the normal path the account ID is stored both in SysDef and for the password frame,
        // the gm flag switches debug mode, and a login-success statistic is reported with the
        // account ID and the saved server ID.
        SysDef.Account_Id = rMsg.account_id;
        SetPassWordFrame.accountID = rMsg.account_id;
        Main.Instance.IsDebug = rMsg.gm;
        PlatformStatistics.LoginSuccess(SysDef.Account_Id.ToString(), PlayerPrefs.GetInt("obsidian_server_id").ToString());

        // In debug mode the expected static-data hash is replaced by the sha1 from the sha1
        // table's entry with ID 1, but only when that entry exists.
        if (Main.Instance.IsDebug)
        {
            s_sha1_info.s_sha1_info_data sha1Data = s_sha1_info.GetDataById(1);
            if (sha1Data != null)
            {
                SysDef.STATIC_DATA_BASE_MD5 = sha1Data.sha1;
            }
        }
        // isLogin is raised only here, after the account data has been stored, so a locked account
        // never sets it.
        LoginGameServerFlow.isLogin = true;
        return;
    }

    //请求角色列表
    public static void SendGetRoleList()
    {
        role.RoleList msg = new role.RoleList();
        byte[] value = SysUtil.GetByteFromProtoBuf(msg);
        NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(2, 2), value);
        App.game.netMgr.SendMsg(netMsg);
    }

    //接受角色列表
    public static void ResponseRoleList(NetMsg msg)
    {
        // Loading ends before parsing, and the shared role list is cleared so that each reply
        // rebuilds it from scratch.
        App.game.sceneMgr.EndLoading();
        role.RoleListResponse rMsg = new role.RoleListResponse();
        rMsg = SysUtil.DeserializeProtobuf<role.RoleListResponse>(msg.Value);
        GetRoleFlow.roleInfoList.Clear();
        if (rMsg.list.Count > 0)
        {
            int lastIndex = 0;
            for (int i = 0; i < rMsg.list.Count; i++)
            {
                GetRoleFlow.RoleInfo roleInfo = new GetRoleFlow.RoleInfo();
                role.RoleListResponse.RoleInfo tempRoleInfo = rMsg.list[i];
                roleInfo.caree = tempRoleInfo.career;
                roleInfo.level = tempRoleInfo.level;
                roleInfo.name = tempRoleInfo.name;
                roleInfo.roleId = tempRoleInfo.role_id;

                //  装备信息
                roleInfo.epinfo.necklace = tempRoleInfo.equipment.necklace;
                roleInfo.epinfo.chest = tempRoleInfo.equipment.chest;
                roleInfo.epinfo.head = tempRoleInfo.equipment.head;
                roleInfo.epinfo.ring = tempRoleInfo.equipment.ring;
                roleInfo.epinfo.shoes = tempRoleInfo.equipment.shoes;
                roleInfo.epinfo.weapon = tempRoleInfo.equipment.weapon;
                roleInfo.wingLv = tempRoleInfo.wing_id;
                // Each fashion item ID is looked up in the item table: a FashionWeapon or
                // FashionChest fills the matching slot, and a later item of the same type
                // overwrites an earlier one. Unknown IDs and other item types are ignored.
                for (int j = 0; j < tempRoleInfo.fashions.Count; j++)
                {
                    s_item_info.s_item_info_data itemInfo = s_item_info.GetDataById(tempRoleInfo.fashions[j]);
                    if (itemInfo != null)
                    {
                        if (itemInfo.smalltype == ItemSmallType.FashionWeapon)
                        {
                            roleInfo.epinfo.fashionWeapon = tempRoleInfo.fashions[j];
                        }
                        else if (itemInfo.smalltype == ItemSmallType.FashionChest)
                        {
                            roleInfo.epinfo.fashionChest = tempRoleInfo.fashions[j];
                        }
                    }
                }
                GetRoleFlow.roleInfoList.Add(roleInfo);
                // Records the index of the role that logged in last; if no role matches, lastIndex
                // stays 0.
                if (rMsg.last_login_role_id == tempRoleInfo.role_id)
                {
                    lastIndex = i;
                }
            }
            // Swaps the last-logged-in role into slot 0; for example, with roles A, B, C and C
            // logged in last, the list becomes C, B, A. When lastIndex is 0 the swap changes
            // nothing.
            GetRoleFlow.RoleInfo tempInfo = new GetRoleFlow.RoleInfo();
            tempInfo = GetRoleFlow.roleInfoList[0];
            GetRoleFlow.roleInfoList[0] = GetRoleFlow.roleInfoList[lastIndex];
            GetRoleFlow.roleInfoList[lastIndex] = tempInfo;
            // The role-delete scene state passes true to role selection, and any other state
            // passes false.
            if (App.game.gameStartFlow.getRoleFlow.roleState == GetRoleFlow.State.isInRoleDeleteScene)
            {
                //删除
                App.game.gameStartFlow.getRoleFlow.CreateToSelectCharactor(true);
            }
            else
            {
                App.game.gameStartFlow.getRoleFlow.CreateToSelectCharactor(false);
            }
        }
        else
        {
            // A reply with no roles sends the player to role creation instead of selection.
            App.game.gameStartFlow.getRoleFlow.EnterCreateScene();
        }
    }

    //请求创建角色
    public static void SendCreateRole(int career, string name)
    {
        // The connecting indicator opened here is closed by ResponseCreateRole, and the entered
        // name is stored in SysDef.Role_Name before any reply arrives.
        ConnectingFrame.StartConnect(string.Empty);
        role.CreateRole msg = new role.CreateRole();
        msg.career = career;
        msg.name = name;
        SysDef.Role_Name = name;
        byte[] value = SysUtil.GetByteFromProtoBuf(msg);
        NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(2, 0), value);
        App.game.netMgr.SendMsg(netMsg);
    }

    public static void ResponseCreateRole(NetMsg msg)
    {
        role.CreateRoleResponse rMsg = new role.CreateRoleResponse();
        rMsg = SysUtil.DeserializeProtobuf<role.CreateRoleResponse>(msg.Value);
        // Stores the new role's ID, then requests the role list again so that ResponseRoleList
        // decides the next scene.
        SysDef.Role_Id = rMsg.role_id;
        PlatformHelper.SetExtData("createRole");
        SendGetRoleList();
        ConnectingFrame.EndConnect();
        return;
    }

    //请求进入游戏
    public static void SendEnterGame()
    {
        // Loading opens here, and the request carries SysDef.Role_Id, so that ID has to be set
        // before this is called.
        App.game.sceneMgr.OpenLoading();
        role.EnterGame msg = new role.EnterGame();
        msg.role_id = SysDef.Role_Id;
        byte[] value = SysUtil.GetByteFromProtoBuf(msg);
        NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(2, 4), value);
        Debuger.Log("SendGame----------------------------------");
        App.game.netMgr.SendMsg(netMsg);
    }

    public static void ResponseEnterGame(NetMsg msg)
    {
        role.EnterGameResponse rMsg = SysUtil.DeserializeProtobuf<role.EnterGameResponse>(msg.Value);
        App.game.localUserData.Nickname = rMsg.name;
        App.game.localUserData.UserID = rMsg.role_id;
        App.game.localUserData.Career = rMsg.career;

        // Guide progress is reset first, then every guide entry the reply lists as finished is
        // registered, with the entry passed as both arguments.
        App.game.guideMgr.Reset();
        PrintPointLogic.Instance.LoadRoleData();
        for (int i = 0, max = rMsg.novice_list.Count; i < max; i++)
        {
            App.game.guideMgr.ComplatedGuide.Add(rMsg.novice_list[i], rMsg.novice_list[i]);
        }
        // Single-process progress is requested only when at least one guide entry was finished.
        if (rMsg.novice_list.Count > 0)
        {
            MsgPVE.SendSingleProcess();
        }
        // After the menu data loads, requests go out for the profile, tasks, battle skills, main
        // bag items and equipment, followed by local setup of GUI events, menus and chat.
        MainCityFuncFrame.NeedInit = true;
        s_menu_info.LoadAllData();
        MsgProfile.SendGetUserInfo();
        MsgTask.SendFindRoleTask();
        MsgSkill.SendBattleSkillList();
        MsgUserInfo.SendFindMainBagObj();//请求背包物品
        MsgEquipment.SendFindRoleEquip(false);
        EquipMgr.RegisterGUIEvent();
        App.game.localUserData.menuMgr.Clear();
        ChatFrame.InitPublicChatChannel();

        StatisticsLogic.Instance.Load();

        // State is set after the requests: the entering-game flag goes on and the role flow's
        // login flag goes off. Then time events start, the last NPC map ID is set, the device
        // speed check and log posting begin, and scene resources are preloaded.
        EnterGameFlow.isEnterGame = true;
        App.game.gameStartFlow.getRoleFlow.loginToGame = false;
        App.game.timeMgr.InitTimeEvent();
        App.game.sceneMgr.SceneLastNpcMapId = 1;
        App.game.safeMgr.deviceSpeed.BeginToCheck();
        Main.Instance.BeginPostLog();
        SceneMgr.PreloadSceneResources();
    }

    //请求删除角色
    public static void SendDeleteRole(long role_id)
    {
        // Shows the connecting indicator, which ResponseDeleteRole closes after returning to the
        // game login.
        ConnectingFrame.StartConnect(string.Empty);
        role.Delete msg = new role.Delete();
        msg.role_id = role_id;
        byte[] value = SysUtil.GetByteFromProtoBuf(msg);
        NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(2, 6), value);
        App.game.netMgr.SendMsg(netMsg);
        Debuger.Log("SendDeleteRole : " + role_id);
    }

    public static void ResponseDeleteRole(NetMsg msg)
    {
        role.DeleteResponse rMsg = new role.DeleteResponse();
        rMsg = SysUtil.DeserializeProtobuf<role.DeleteResponse>(msg.Value);
        // The reply's fields are not inspected; any delete reply leads back to the game login.
        CommonTools.BackToGameLogin();
        ConnectingFrame.EndConnect();
    }

    /// <summary>
    /// Dialog callback that ResponseLogin passes for a locked account.
    /// </summary>
    private static void AccountBeLocked()
    {
        CommonTools.BackToGameLogin();
    }

	// 请求密码修改界面信息
	public static void RequestPassWordInfo()
	{
		// Sends an empty bind-info request; ResponsePassWordInfo closes the indicator opened here.
		ConnectingFrame.StartConnect(string.Empty);
		account.AccountBindInfo msg = new account.AccountBindInfo();
		byte[] value = SysUtil.GetByteFromProtoBuf(msg);
		NetMsg netMsg = new NetMsg (SysUtil.MsgIdSplice (5, 6), value);
		App.game.netMgr.SendMsg (netMsg);
		Debuger.Log ("RequestPassWordInfo");
	}
	
	public static void ResponsePassWordInfo(NetMsg msg)
	{
        account.AccountBindInfoResponse rMsg = SysUtil.DeserializeProtobuf<account.AccountBindInfoResponse>(msg.Value);
        // A null reply only closes the connecting indicator, and no frame is shown.
        if (rMsg == null)
        {
            ConnectingFrame.EndConnect();
            return;
        }

		// The SetPassWord frame is registered and shown, and an open settings frame is closed,
		// before the frame's fields are filled.
		App.game.guiMgr.RegisterFrame<SetPassWordFrame> ("SetPassWord");
		App.game.guiMgr.ShowFrame ("SetPassWord",false);

		if (SetingFrame.Instance != null) 
		{
			SetingFrame.Instance.Seting_Close(string.Empty);
		}
	
		// The reply timestamp is converted to a date and formatted through a localized text from
		// year down to second.
		DateTime date_time = CommonTools.getCurrentDate (rMsg.timestamp);
		string dateTest = App.game.multiLangMgr.GetText (21000041, date_time.Year.ToString (), date_time.Month.ToString (), date_time.Day.ToString (), date_time.Hour.ToString (), date_time.Minute.ToString (), date_time.Second.ToString ());

		SetPassWord.Instance.setAccountID (SetPassWordFrame.accountID.ToString ());
		SetPassWord.Instance.setAccountDate (dateTest);
		// A reply whose modify flag is false marks this as the first time a password is set.
		SetPassWord.Instance.setFirstSet (!rMsg.modify);

		ConnectingFrame.EndConnect ();
		Debuger.Log ("ResponsePassWordInfo");
	}

	//修改密码
	public static void ModifyPassWord(string passWord)
	{
		// The password is placed in the request exactly as given.
		ConnectingFrame.StartConnect(string.Empty);
        account.ModifyBindPassword msg = new account.ModifyBindPassword();
		msg.password = passWord;
		byte[] value = SysUtil.GetByteFromProtoBuf(msg);
		NetMsg netMsg = new NetMsg (SysUtil.MsgIdSplice (5, 4), value);
		App.game.netMgr.SendMsg (netMsg);
		Debuger.Log ("ModifyPassWord");
	} 

	public static void ResponseModifyPassWord(NetMsg msg)
	{
        account.ModifyBindPasswordResponse rMsg = SysUtil.DeserializeProtobuf<account.ModifyBindPasswordResponse>(msg.Value);

		// The reply's contents are not checked; any reply tells an open password frame that the
		// change succeeded.
		if (SetPassWordFrame.Instance != null) 
		{
			SetPassWordFrame.Instance.modifySuccess ();
		}

		ConnectingFrame.EndConnect ();
		Debuger.Log ("ResponseModifyPassWord");
	}
    //发送生日认证
	public static void SendAccountBirthdaySet()
	{
		ConnectingFrame.StartConnect(string.Empty);
        account.AccountBirthdaySet msg = new account.AccountBirthdaySet();

		string month = string.Empty;
		// Builds a yyyyMM birthday from the age-check labels, adding a leading zero to months
		// below 10; for example, year 1990 and month 3 give "199003", which is stored on the frame
		// as the integer 199003.
		if(Convert.ToInt32(Checkage.instance.month_label.text) < 10)
		{
			month = "0" + Checkage.instance.month_label.text;
		}
		else
		{
			month = Checkage.instance.month_label.text;
		}

		string account_birth = Checkage.instance.year_label.text + month;

		msg.birthday = account_birth;

		CheckageFrame.instance.Account_birthday = Convert.ToInt32(account_birth);

		byte[] value = SysUtil.GetByteFromProtoBuf(msg);
		NetMsg netMsg = new NetMsg (SysUtil.MsgIdSplice (5, 8), value);
		App.game.netMgr.SendMsg (netMsg);
		int avb = (DateTime.Now.Year - Convert.ToInt32 (account_birth.Substring (0, 4)));
		// The age is the year difference, minus one when the current month is before the birth
		// month; for example, in month 5 with a birth month of 8, 5 - 8 = -3 is negative, so one
		// year is taken off.
		SysDef.Account_age = (DateTime.Now.Year - Convert.ToInt32 (account_birth.Substring (0, 4)));
		int month_role = DateTime.Now.Month - Convert.ToInt32 (account_birth.Substring (4, 2));
		if (month_role < 0) {
			SysDef.Account_age -=1;
		}
	} 
	public static void ResponseAccountBirthdaySet(NetMsg msg)
	{
		// Copies the birthday that the sender saved on CheckageFrame into SysDef, then unregisters
		// the age-check frame and closes the connecting indicator.
		SysDef.Account_birthday = CheckageFrame.instance.Account_birthday;
        account.AccountBirthdaySetResponse rMsg = new account.AccountBirthdaySetResponse();
		App.game.guiMgr.UnRegisterFrame("Checkage",false);

		ConnectingFrame.EndConnect();
	}
}
}
