/*
 * Runs a debug-only developer console while Main.Instance has both IsDebug and IsRenderOnGUI set.
 * It draws GM buttons, a data-hash banner and an FPS and statistics box, and it watches touch
 * drags for a gesture that opens the GM command prompt. The constructor builds the input listener,
 * but Start must be called to register it with the input action manager. Every typed or generated
 * command goes through GMInput, which first tries the client-side commands in ClientGM and sends
 * anything unrecognised to the server as a GM message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{


    internal class CommandMgr
    {
        /// <summary>
        /// Minimum seconds between recorded drag points.
        /// </summary>
        private const float captureLocusCircleB = 0.1f;

        private InputActionListener inputActionListener;

        /// <summary>
        /// Screen positions sampled during the current drag; cleared when the drag ends.
        /// </summary>
        private List<Vector3> movelocus = new List<Vector3>();

        /// <summary>
        /// Seconds left before the next drag sample may be recorded; counted down in Update.
        /// </summary>
        private float captureLocusCircle;

        /// <summary>
        /// Real time of the last FPS sample; i_Frames counts frames rendered since then.
        /// </summary>
        private float f_LastInterval = 0f;

        private int i_Frames = 0;

        private float f_Fps;

        /// <summary>
        /// The listener starts active with priority 3 and routes every input action to
        /// captureInputAction.
        /// </summary>
        public CommandMgr()
        {
            this.inputActionListener = new InputActionListener();
            this.inputActionListener.active = true;
            this.inputActionListener.prior = 3;
            this.inputActionListener.callBack = new InputActionListener.InputActionCallBack(this.captureInputAction);
        }

        public void Start()
        {
            App.game.inputMgr.actionMgr.RegisterListener(this.inputActionListener);
        }

        public void Update()
        {
            // FPS is recomputed about once a second as frames divided by elapsed real time; for
            // example, 60 frames over 1.02 s gives 1 / (1.02 / 60) ≈ 58.82. The drag-sampling
            // countdown also runs only here, while the overlay is on.
            if (Main.Instance.IsDebug && Main.Instance.IsRenderOnGUI)
            {
                this.i_Frames++;
                if (Time.realtimeSinceStartup > this.f_LastInterval + 1f)
                {
                    this.f_Fps = 1f / ((Time.realtimeSinceStartup - this.f_LastInterval) / (float)this.i_Frames);
                    this.i_Frames = 0;
                    this.f_LastInterval = Time.realtimeSinceStartup;
                }
                if (this.captureLocusCircle > 0f)
                {
                    this.captureLocusCircle -= Time.deltaTime;
                }
            }
        }

        public void OnGUI()
        {
            if (Main.Instance.IsDebug && Main.Instance.IsRenderOnGUI)
            {
                float num = 1f;
                // Layout is doubled on retina Android pads; for example, the GM button moves from
                // y 110 to 220 and grows from 50×50 to 100×100.
                if (CommonTools.IsRetinaAndroidPad())
                {
                    num = 2f;
                }
                if (GUI.Button(new Rect(0f, 110f * num, 50f * num, 50f * num), "GM"))
                {
                    CommonInputFrame.ShowInput(new CommonInputFrame.delegateInput(this.GMInput), "Please input GM Command:");
                }
                if (GUI.Button(new Rect(0f, 170f * num, 60f * num, 40f * num), "Remove\nRole"))
                {
                    SelectDialogFrame.SelectDisplay("Are you sure want to delete this role?", string.Empty, "Cancel", "Sure", new SelectCallBack(this.DeleteRole));
                }
                if (GUI.Button(new Rect(0f, 220f * num, 60f * num, 40f * num), "Levelup"))
                {
                    // This is not a client command, so GMInput sends it to the server; at level 9
                    // the text is "role level 10".
                    this.GMInput("role level " + (App.game.localUserData.Level + 1).ToString());
                }
                GUIStyle guistyle = new GUIStyle();
                guistyle.fontSize = (int)(16f * num);
                guistyle.normal.background = null;
                // Newlines are stripped from both hashes and written back on every frame, before
                // the hashes are compared and shown.
                SysDef.STATIC_DATA_BASE_MD5 = SysDef.STATIC_DATA_BASE_MD5.Replace("\n", string.Empty);
                SysDef.STATIC_DATA_SERVER_MD5 = SysDef.STATIC_DATA_SERVER_MD5.Replace("\n", string.Empty);
                // A mismatch shows both values in red on a two-line background; a match shows a
                // single yellow line.
                if (SysDef.STATIC_DATA_BASE_MD5 != SysDef.STATIC_DATA_SERVER_MD5)
                {
                    guistyle.normal.textColor = new Color(1f, 0f, 0f);
                    GUI.Button(new Rect(0f, 0f, 460f * num, 45f * num), string.Empty);
                    GUI.Label(new Rect(5f * num, 0f, 700f * num, 50f * num), "Client Sha1 : " + SysDef.STATIC_DATA_BASE_MD5, guistyle);
                    GUI.Label(new Rect(5f * num, 22f * num, 700f * num, 50f * num), "Server Sha1 : " + SysDef.STATIC_DATA_SERVER_MD5, guistyle);
                }
                else
                {
                    GUI.Button(new Rect(0f, 0f, 460f * num, 23f * num), string.Empty);
                    guistyle.normal.textColor = new Color(1f, 1f, 0f);
                    GUI.Label(new Rect(5f * num, 0f, 700f * num, 50f * num), "DB Sha1 : " + SysDef.STATIC_DATA_BASE_MD5, guistyle);
                }
                // A fixed-size box in the top-right corner that is not scaled by num.
                GUI.Button(new Rect((float)(Screen.width - 120), 0f, 120f, 30f), "Statistic:" + PrintPointLogic.Instance.PrintRecord + "\nfps:" + this.f_Fps.ToString("f2") + "\nquality:" + CommonTools.GetQulity());
            }
        }

        /// <summary>
        /// Runs only while the debug overlay is on, so no drag track is recorded otherwise.
        /// </summary>
        private void captureInputAction(InputAction inputAction)
        {
            if (Main.Instance.IsDebug && Main.Instance.IsRenderOnGUI)
            {
                switch (inputAction.id)
                {
                    case 2:
                        // Action id 2 carries a drag position; the countdown limits recording to
                        // about one point per 0.1 s.
                        if (this.captureLocusCircle <= 0f)
                        {
                            this.captureLocusCircle = 0.1f;
                            InputOnePointDaggleAction inputOnePointDaggleAction = inputAction as InputOnePointDaggleAction;
                            this.movelocus.Add(inputOnePointDaggleAction.screenPos);
                        }
                        break;
                    // Action id 4 ends the drag. The track is reduced to its horizontal turning
                    // points: the first point, each point where x switches between falling and
                    // rising, and the last point. The second sample only fixes the starting
                    // direction, and the final sample is never tested as a turn.
                    case 4:
                        if (this.movelocus.Count > 0)
                        {
                            bool flag = false;
                            int num = 0;
                            List<Vector3> list = new List<Vector3>();
                            list.Add(this.movelocus[0]);
                            for (int i = 1; i < this.movelocus.Count - 1; i++)
                            {
                                if (num == 0)
                                {
                                    if (this.movelocus[i].x > list[0].x)
                                    {
                                        num = 2;
                                    }
                                    else
                                    {
                                        num = 1;
                                    }
                                }
                                else if (num == 1)
                                {
                                    if (this.movelocus[i].x > this.movelocus[i - 1].x)
                                    {
                                        num = 2;
                                        list.Add(this.movelocus[i - 1]);
                                    }
                                }
                                else if (num == 2 && this.movelocus[i].x < this.movelocus[i - 1].x)
                                {
                                    num = 1;
                                    list.Add(this.movelocus[i - 1]);
                                }
                            }
                            list.Add(this.movelocus[this.movelocus.Count - 1]);
                            // The gesture matches only with exactly four points: a move right, a
                            // move left to a smaller y, then a move right again. Example: x 0, 50,
                            // 100, 60, 20, 70, 120 with y 200, 200, 200, 150, 100, 100, 100
                            // reduces to (0,200), (100,200), (20,100), (120,100) and opens the
                            // prompt. A single-sample drag gives two points and never matches.
                            if (list.Count == 4 && list[1].x > list[0].x && list[2].x < list[1].x && list[2].y < list[1].y && list[3].x > list[2].x)
                            {
                                flag = true;
                            }
                            // The track is cleared whether or not it matched.
                            this.movelocus.Clear();
                            if (flag)
                            {
                                CommonInputFrame.ShowInput(new CommonInputFrame.delegateInput(this.GMInput), "Please input GM Command:");
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Client-side commands are handled locally and stop here. Anything else, including an
        /// empty string, is wrapped in a GmOption protobuf and sent as GM message 8.
        /// </summary>
        private void GMInput(string msg)
        {
            if (this.ClientGM(msg))
            {
                return;
            }
            shared.GmOption gmOption = new shared.GmOption();
            gmOption.msg = msg;
            byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(gmOption);
            NetMsg msg2 = new NetMsg(SysUtil.MsgIdSplice(GlobalConst.MsgType.GM, 8), byteFromProtoBuf);
            App.game.netMgr.SendMsg(msg2);
        }

        /// <summary>
        /// Handles the dialog's answer: id 2 sends the role deletion request for the local user, id
        /// 1 closes and unregisters the dialog, and any other id does nothing.
        /// </summary>
        private void DeleteRole(int id)
        {
            if (id == 2)
            {
                MsgAccount.SendDeleteRole(App.game.localUserData.UserID);
                return;
            }
            if (id == 1)
            {
                App.game.guiMgr.CloseFrame("SelectDialog");
                App.game.guiMgr.UnRegisterFrame("SelectDialog", false);
            }
        }

        /// <summary>
        /// Splits on commas and matches the lowercased first field; the arguments keep their case.
        /// A true result tells GMInput not to forward the text to the server.
        /// </summary>
        private bool ClientGM(string msg)
        {
            if (string.IsNullOrEmpty(msg))
            {
                return false;
            }
            string[] array = msg.Split(new char[]
            {
                ','
            });
            string key = array[0].ToLower();
            Debuger.Log("ClientGM : " + key);
            switch (key)
            {
                // "ui" turns the debug overlay off and unregisters every frame; "gm" only turns
                // the overlay off.
                case "ui":
                    Main.Instance.IsDebug = false;
                    App.game.guiMgr.UnRegisterAllFrame();
                    return true;
                case "gm":
                    Main.Instance.IsDebug = false;
                    return true;
                case "login":
                    CommonTools.BackToGameLogin();
                    return true;
                // Both spellings read two more comma-separated fields as platform and OS type, so
                // the command needs both, for example "announcement,a,b".
                case "announcement":
                case "gonggao":
                    App.game.guiMgr.RegisterFrame<AnnouncementFrame>("Announcement");
                    AnnouncementFrame.Instance.Announcement_platform = array[1];
                    AnnouncementFrame.Instance.Announcement_ostype = array[2];
                    App.game.guiMgr.ShowFrame("Announcement", false);
                    return true;
                case "u":
                    App.game.guiMgr.CloseFrame(array[1]);
                    return true;
                case "help":
                    CommonDialogFrame.ShowMessage("[ff0000]ui[-],hides all UI(contains 'gm' command) \n[ff0000]gm[-],hides GM UI\n[ff0000]login[-],backs to login\n[ff0000]announcement,platform,ostype[-],opens the announcement\n[ff0000]gonggao,platform,ostype[-],equals announcement\n[ff0000]guide[-],skip game's guide\nClient GM Command", string.Empty, null, false);
                    return true;
                case "guide":
                    MsgGuide.SendSkipAllGuide();
                    return true;
                case "resetcardtime":
                    RaffleFrame.Instance.freeRemainTime = 5;
                    return true;
                case "out":
                    CommonTools.BackToGameLogin();
                    return true;
                case "scene":
                    App.game.sceneMgr.sceneCamera.Target = null;
                    return true;
                // Pauses the AI of every object whose masterId is 0 and that has an aiMgr.
                case "roleai":
                    using (Dictionary<long, PlayerObject>.ValueCollection.Enumerator enumerator = ObjectContainer.playerObjects.Values.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            PlayerObject playerObject = enumerator.Current;
                            if (playerObject.actorData.masterId == 0L && playerObject.aiMgr != null)
                            {
                                playerObject.aiMgr.Pause(true);
                            }
                        }
                    }
                    return true;
                case "account":
                    CommonDialogFrame.ShowMessage(SysDef.Account_Id.ToString(), string.Empty, null, false);
                    return true;
                case "point":
                    PrintPointLogic.Instance.ClearPrint();
                    CommonDialogFrame.ShowMessage("Clear print point datas successful, please restart App!", string.Empty, null, false);
                    return true;
                // With no argument it only reports the current quality. Otherwise the second field
                // is parsed as an integer and applied.
                case "quality":
                    if (array.Length <= 1)
                    {
                        CommonDialogFrame.ShowMessage("Current quality is " + CommonTools.GetQulity(), string.Empty, null, false);
                        return true;
                    }
                    CommonTools.SetQuality(int.Parse(array[1]));
                    CommonDialogFrame.ShowMessage("Device game quality changes successful, please restart app to effect all modules.\nCurrent quality is " + CommonTools.GetQulity(), string.Empty, null, false);
                    return true;
                case "speed":
                    App.game.safeMgr.deviceSpeed.CheckRequest();
                    return true;
                default:
                    return false;
            }
        }
    }
}
