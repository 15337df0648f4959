/*
 * Tracks how far the local player has moved through a numbered chain of checkpoints and reports
 * the progress over HTTP. `Load` builds trigger tables from a config table. Button events,
 * joystick moves and task accepts then move `printRecord` forward, but only when they match the
 * next checkpoint number. Reached points are kept in a JSON object saved to PlayerPrefs, with one
 * array per user id plus a "public" array and a matching "_hasSent" counter for each. `Update`
 * posts unsent entries every 30 seconds. Only a "{}" reply advances the sent counters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;

namespace Seed
{
    public class PrintPointLogic : LogicModel
    {

        #region Statics/Consts
        static PrintPointLogic instance = null;
        public static PrintPointLogic Instance       
        {
            get
            {
                if (instance == null)
                    instance = new PrintPointLogic();

                return instance;
            }
        }

        #endregion

        #region Datas

        /// <summary>
        /// Seconds between upload attempts; `sendMsgCircle` counts down from this value in
        /// `Update`.
        /// </summary>
        private const float sendMsgCircleB = 30f;
        UnityEngine.WWW www;
        /// <summary>
        /// Maps an "eventName,message" key to the set of checkpoint ids that the GUI event can
        /// complete.
        /// </summary>
        Dictionary<string, Dictionary<int, int>> Print_ButtonEvent_Dic = new Dictionary<string, Dictionary<int, int>>();
        Dictionary<int, int> Print_JoyStick_Dic = new Dictionary<int, int>();
        Dictionary<int, int> Print_Task_Dic = new Dictionary<int, int>();
        /// <summary>
        /// Records how many entries per key went into the request now in flight, so a success can
        /// add exactly that many to "_hasSent".
        /// </summary>
        Dictionary<string, int> sendkeys = new Dictionary<string, int>();

        int printRecord;
        public int PrintRecord
        {
            get { return printRecord; }
        }
        float sendMsgCircle = sendMsgCircleB;

        #endregion

        #region Loop

        public PrintPointLogic()
            : base("PrintPoint")
        {
            
        }

        /// <summary>
        /// Each config row's `type` (comma-separated) and `condition` (semicolon-separated) line up
        /// by index. For example, type "0,2" with condition "Open,btn;" adds key "Open,btn" for the
        /// id and also puts the id in the task table. Button conditions are read in pairs, so they
        /// need an even number of comma items. `Dictionary.Add` throws if the same id is added
        /// twice to one table.
        /// </summary>
        public void Load()
        {
            s_print_point_info.LoadAllData();
            Debuger.Log("PrintPointLogice : " + s_print_point_info.getInstance().dataMap.Values.Count);
            foreach (s_print_point_info.s_print_point_info_data info in s_print_point_info.getInstance().dataMap.Values)
            {
                string [] types = info.type.Split(',');
                string[] conditions = info.condition.Split(';');
                
                for (int i = 0, max = types.Length; i < max; i++)
                {
                    if(types[i] == "0")
                    {
                        string[] buttons = conditions[i].Split(',');
                        for (int j = 0, jmax = buttons.Length; j < jmax; j += 2)
                        {
                            string key = buttons[j] + "," + buttons[j + 1];
                            if(!Print_ButtonEvent_Dic.ContainsKey(key))
                            {
                                Print_ButtonEvent_Dic.Add(key, new Dictionary<int, int>());
                            }
                            Print_ButtonEvent_Dic[key].Add(info.id, info.id);
                        }
                    }
                    else if(types[i] == "1")
                    {
                        Print_JoyStick_Dic.Add(info.id, info.id);
                    }
                    else if(types[i] == "2")
                    {
                        Print_Task_Dic.Add(info.id, info.id);
                    }
                }
            }

            sendMsgCircle = sendMsgCircleB;
            App.game.guiMgr.RegisterReceiver(GUIEvent);
        }

        /// <summary>
        /// The saved JSON must be loaded before the first send, because `SendDatasToServer` reads
        /// it.
        /// </summary>
        public override void Start()
        {
            base.Start();
            LoadPrint();

            SendDatasToServer();
        }

        public override void Update()
        {
            base.Update();

            // Counts down by frame time and sends again when the count reaches zero.
            sendMsgCircle -= Time.deltaTime;
            if(sendMsgCircle <= 0)
            {
                sendMsgCircle = sendMsgCircleB;
                SendDatasToServer();
            }

            // Polls the request started by `SendDatasToServer`. After a non-"{}" reply or an
            // error, `www` is cleared without moving the "_hasSent" counters, so the same entries
            // are sent again on the next cycle.
            if(www != null && www.isDone)
            {
                if(string.IsNullOrEmpty(www.error))
                {
                    if(www.text == "{}")
                    {
                        www = null;

                        foreach(string key in sendkeys.Keys)
                        {
                            jsonObject[key + "_hasSent"].Number += sendkeys[key];
                        }
                        Save();

                        Debuger.Log("SendPrintPoint Success !!");

                    }
                    else
                    {
                        Debuger.Log("SendPrintPoint Fail !! : " + www.text);
                        www = null;
                    }
                }
                else
                {
                    Debuger.Log("SendPrintPoint Fail !! , " + www.error);
                    www = null;
                }
            }
        }

        public override void Shutdown()
        {
            base.Shutdown();
            SendDatasToServer();
        }

        /// <summary>
        /// The current checkpoint count is the public array length, plus the user's own array
        /// length when the user has one.
        /// </summary>
        public void LoadRoleData()
        {
            if(jsonObject.ContainsKey(App.game.localUserData.UserID.ToString()))
            {
                printRecord = jsonObject[App.game.localUserData.UserID.ToString()].Array.Length + jsonObject["public"].Array.Length;
            }
            else
            {
                printRecord = jsonObject["public"].Array.Length;
            }
        }

        #endregion


        #region Print

        /// <summary>
        /// Advances only on the exact next point: with a record of 4, point 5 saves and point 6 is
        /// ignored.
        /// </summary>
        public void PrintPoint(int point)
        {
            if (PrintRecord + 1 == point)
            {
                SavePrint();
            }
        }

        public void MoveJoystick()
        {
            if (Print_JoyStick_Dic.ContainsKey(PrintRecord + 1))
            {
                SavePrint();
            }
        }

        public void AcceptTask()
        {
            if (Print_Task_Dic.ContainsKey(PrintRecord + 1))
            {
                SavePrint();
            }
        }

        /// <summary>
        /// Rebuilds the "eventName,message" key used in `Load` and advances only when that event
        /// lists the next checkpoint id.
        /// </summary>
        void GUIEvent(string eventName, string message)
        {
            string key = eventName + "," + message;
            if(Print_ButtonEvent_Dic.ContainsKey(key))
            {
                if(Print_ButtonEvent_Dic[key].ContainsKey(PrintRecord + 1))
                {
                    SavePrint();
                }
            }
        }

        /// <summary>
        /// Clears only the PlayerPrefs keys; the in-memory `jsonObject` and `printRecord` stay as
        /// they are.
        /// </summary>
        public void ClearPrint()
        {
            PlayerPrefs.SetString("print_point", string.Empty);
            PlayerPrefs.SetString("print_role", string.Empty);
        }

        #endregion

        #region 存储数据

        JSONObject jsonObject = new JSONObject();

        /// <summary>
        /// With nothing saved, it seeds a "public" array with a sent counter of 0 and starts the
        /// "print_role" list with "public".
        /// </summary>
        void LoadPrint()
        {
            string saveStr = PlayerPrefs.GetString("print_point");
            if (string.IsNullOrEmpty(saveStr))
            {
                JSONValue publicValue = new JSONValue(JSONValueType.Array);
                publicValue.Array = new JSONArray();
                jsonObject.Add("public", publicValue);
                JSONValue publicHasSend = new JSONValue(JSONValueType.Number);
                publicHasSend.Number = 0;
                jsonObject.Add("public_hasSent", publicHasSend);

                PlayerPrefs.SetString("print_role", "public");
            }
            else
            {
                jsonObject = JSONObject.Parse(saveStr);
            }
            Debuger.Log("Load PrintPoint : " + jsonObject);
        }

        /// <summary>
        /// Always increments `printRecord`. An entry is stored only when the stored total is still
        /// below the new record, which keeps repeated triggers from adding duplicates. A user's
        /// first point creates that user's array and "_hasSent" counter and adds the id to
        /// "print_role". With no user id, the public array gets a time value from `Timer.NowTicks()
        /// / 1000` instead of the count.
        /// </summary>
        private void SavePrint()
        {
            ++printRecord;

            if (App.game.localUserData.UserID > 0)
            {
                if (jsonObject.ContainsKey(App.game.localUserData.UserID.ToString()))
                {
                    if (jsonObject[App.game.localUserData.UserID.ToString()].Array.Length + jsonObject["public"].Array.Length < printRecord)
                    {
                        jsonObject[App.game.localUserData.UserID.ToString()].Array.Add(new JSONValue(printRecord));
                        Save();
                    }
                    
                }
                else
                {
                    JSONValue roleValue = new JSONValue(JSONValueType.Array);
                    roleValue.Array = new JSONArray();
                    roleValue.Array.Add(new JSONValue(printRecord));
                    jsonObject.Add(App.game.localUserData.UserID.ToString(), roleValue);

                    JSONValue roleHasSend = new JSONValue(JSONValueType.Number);
                    roleHasSend.Number = 0;
                    jsonObject.Add(App.game.localUserData.UserID.ToString() + "_hasSent", roleHasSend);

                    string roleids = PlayerPrefs.GetString("print_role");
                    roleids += "," + App.game.localUserData.UserID.ToString();
                    PlayerPrefs.SetString("print_role", roleids);
                    Save();
                }
            }
            else
            {
                if (jsonObject["public"].Array.Length < printRecord)
                {
                    jsonObject["public"].Array.Add(new JSONValue((Timer.NowTicks() / 1000).ToString()));
                    Save();
                }
                
            }
        }

        private void Save()
        { 
            string saveStr = jsonObject.ToString();
            PlayerPrefs.SetString("print_point", saveStr);
            Debuger.Log("Save PrintPoint : " + jsonObject);
        }

        #endregion

        #region Send

        /// <summary>
        /// Returns while a request is in flight, so `sendkeys` always matches the outstanding
        /// request.
        /// </summary>
        private void SendDatasToServer()
        {
            if(www != null)
            {
                return;
            }
            JSONObject sendObj = new JSONObject();

            sendkeys.Clear();
            bool hasSend= false;
            string roleids = PlayerPrefs.GetString("print_role");
            string[] roleidss = roleids.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int offsetScore = 0;
            // Each role id in "print_role" sends its entries from "_hasSent" onward. User entries
            // are numbered after the public ones: 3 public entries, then a user's first two, gives
            // keys "4" and "5".
            for (int j = 0, jmax = roleidss.Length; j < jmax; j++)
            {
                if (roleidss[j] == "public")
                {
                    offsetScore = 0;
                }
                else
                {
                    offsetScore = jsonObject["public"].Array.Length;
                }
                if (jsonObject[roleidss[j]].Array.Length > jsonObject[roleidss[j] + "_hasSent"].Number)
                {
                    int count = 0;
                    JSONValue newValue = new JSONValue(JSONValueType.Object);
                    newValue.Obj = new JSONObject();

                    for (int i = (int)jsonObject[roleidss[j] + "_hasSent"].Number, max = jsonObject[roleidss[j]].Array.Length; i < max; i++)
                    {
                        JSONValue value = new JSONValue(JSONValueType.String);
                        value.Str = jsonObject[roleidss[j]].Array[i].Str;
                        newValue.Obj.Add((i + 1 + offsetScore).ToString(), value);
                        ++count;
                    }
                    sendkeys.Add(roleidss[j], count);
                    sendObj.Add(roleidss[j], newValue);
                    hasSend = true;
                }
            }

            if (hasSend)
            {               
                Debuger.Log("SendDatasToServer : " + sendObj);
                WWWForm requestForm = new WWWForm();
                requestForm.AddField("duid", PlatformHelper.Getdeviceinfo() + "11");
                requestForm.AddField("data", sendObj.ToString());
                
                www = new UnityEngine.WWW(SysDef.HTTP_PRINT_POINT_URL, requestForm);
                Debuger.Log(www.url);
            }
        }

        #endregion
        
    }
}
