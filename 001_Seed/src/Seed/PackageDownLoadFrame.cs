/*
 * Shows a download prompt with a preview of rewards. InitUI reads a comma-separated list of drop
 * packet ids from the config key sub_reward_mail_attachment. UpdateItems expands each packet into
 * item icons on the PackageDownLoad view, choosing the drop string by the player's career.
 * Clicking an item opens a tooltip from its "type,id" message. The download button closes the
 * frame, sends a SubReward message and forces chunk 2 to download. Register also shows the frame,
 * so one call opens it.
 */
using System;
using System.Collections.Generic;

namespace Seed
{
    internal class PackageDownLoadFrame : GUIFrame
    {
        public static PackageDownLoadFrame Instance = null;

        /// <summary>
        /// Packet ids filled by InitUI and read by UpdateItems, so InitUI must run first, as it
        /// does in Start.
        /// </summary>
        private List<int> list = new List<int>();

        private int curClickItemIndex = -1;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame <PackageDownLoadFrame>("PackageDownLoad");
            App.game.guiMgr.ShowFrame("PackageDownLoad", false);
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PackageDownLoad", false);
        }

        public override void RegisterEvents()
        {
            PackageDownLoadFrame.Instance = this;
            App.game.guiMgr.RegisterEvent("PackageDownLoad_Item", new GUIMgr.ButtonEvent(this.PackageDownLoad_Item));
            App.game.guiMgr.RegisterEvent("PackageDownLoad_DownLoad", new GUIMgr.ButtonEvent(this.PackageDownLoad_DownLoad));
        }

        public override void UnRegisteEvents()
        {
            PackageDownLoadFrame.Instance = null;
            App.game.guiMgr.UnRegisterEvent("PackageDownLoad_Item");
            App.game.guiMgr.UnRegisterEvent("PackageDownLoad_DownLoad");
        }

        private void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("PackageDownLoad");
            PackageDownLoadFrame.UnRegister();
        }

        public override void Start()
        {
            base.Start();
            this.InitUI();
            this.UpdateItems();
        }

        public override void Update()
        {
            base.Update();
        }

        public void InitUI()
        {
            this.SetLabel(App.game.multiLangMgr.GetText(700531, null));
            // Clearing first keeps repeated InitUI calls from adding duplicate ids.
            this.list.Clear();
            // A null config leaves the list empty, so no items appear. Each entry must parse as an
            // int, or Convert.ToInt32 throws.
            string config = SysDef.GetConfig("sub_reward_mail_attachment");
            if (config != null)
            {
                string[] ids = config.Split(new char[]
                {
                    ','
                });
                for (int i = 0; i < ids.Length; i++)
                {
                    string s = ids[i];
                    int item = Convert.ToInt32(s);
                    this.list.Add(item);
                }
            }
        }

        public void SetLabel(string str)
        {
            PackageDownLoad.Instance.label.text = str;
        }

        public void UpdateItems()
        {
            string str = string.Empty;
            for (int i = 0; i < this.list.Count; i++)
            {
                s_drop_packet_info.s_drop_packet_info_data dataById = s_drop_packet_info.GetDataById(this.list[i]);
                if (dataById != null)
                {
                    // Careers 1 to 4 each read their own drop string.
                    switch (App.game.localUserData.Career)
                    {
                        case 1:
                            str = dataById.hzdropout;
                            break;
                        case 2:
                            str = dataById.hldropout;
                            break;
                        case 3:
                            str = dataById.tzdropout;
                            break;
                        case 4:
                            str = dataById.kndropout;
                            break;
                    }
                    // A string shorter than 3 characters, such as an empty one, falls back to the
                    // packet's shared drop string.
                    if (str.Length < 3)
                    {
                        str = dataById.packet;
                    }
                    // Entries are separated by ';' and fields by ','; the first three fields are
                    // type, id and count.
                    string[] entries = str.Split(new char[]
                    {
                        ';'
                    });
                    for (int j = 0; j < entries.Length; j++)
                    {
                        string[] fields = entries[j].Split(new char[]
                        {
                            ','
                        });
                        // An entry needs more than three fields. For example, "5,1001,2,0" is
                        // shown, but "5,1001,2" is skipped.
                        if (fields.Length > 3)
                        {
                            int propType = Convert.ToInt32(fields[0]);
                            int newPropId = Convert.ToInt32(fields[1]);
                            int count = Convert.ToInt32(fields[2]);
                            int quality = 0;
                            string numStr = string.Empty;
                            // Type 2 counts go through NumberFormat; other types show the plain
                            // count.
                            if (propType == 2)
                            {
                                numStr = CommonTools.NumberFormat(count);
                            }
                            else
                            {
                                numStr = count.ToString();
                            }
                            string packageResIconName = CommonTools.GetPackageResIconName(propType, newPropId);
                            // Type 5 entries take their quality from the item table and are
                            // skipped if the item id is not found. Other types use quality 0.
                            if (propType == 5)
                            {
                                s_item_info.s_item_info_data itemInfo = s_item_info.GetDataById(newPropId);
                                if (itemInfo != null)
                                {
                                    PackageDownLoad.Instance.AddPackageItem(packageResIconName, count.ToString(), itemInfo.quality, newPropId, propType);
                                }
                            }
                            else
                            {
                                PackageDownLoad.Instance.AddPackageItem(packageResIconName, numStr, quality, newPropId, propType);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps an item quality to an effect index: blue 4, purple 3, orange 2, yellow 1, and 0 for
        /// normal, green or any other value.
        /// </summary>
        public int GetEffectIndex(int quality)
        {
            int result = 0;
            switch ((EquipmentCommon.EquipQuality_E)quality)
            {
                case EquipmentCommon.EquipQuality_E.normal:
                    result = 0;
                    break;
                case EquipmentCommon.EquipQuality_E.green:
                    result = 0;
                    break;
                case EquipmentCommon.EquipQuality_E.blue:
                    result = 4;
                    break;
                case EquipmentCommon.EquipQuality_E.purple:
                    result = 3;
                    break;
                case EquipmentCommon.EquipQuality_E.orange:
                    result = 2;
                    break;
                case EquipmentCommon.EquipQuality_E.yellow:
                    result = 1;
                    break;
                default:
                    result = 0;
                    break;
            }
            return result;
        }

        private void PackageDownLoad_Item(string msg)
        {
            // The message is "type,id", for example "5,1001". A type of zero or less opens no
            // tooltip.
            int propType = Convert.ToInt32(msg.Split(new char[]
            {
                ','
            })[0]);
            int propId = int.Parse(msg.Split(new char[]
            {
                ','
            })[1]);
            if (propType > 0)
            {
                ToolTipsMgr.Instance.CreateItemTips(propType, propId);
            }
        }

        private void PackageDownLoad_DownLoad(string msg)
        {
            // The frame closes before the request goes out. No fields are set on the SubReward
            // message before it is sent.
            this.CloseDialog();
            gift.SubReward protoMessage = new gift.SubReward();
            byte[] byteFromProtoBuf = SysUtil.GetByteFromProtoBuf(protoMessage);
            NetMsg netMsg = new NetMsg(SysUtil.MsgIdSplice(25, 40), byteFromProtoBuf);
            App.game.netMgr.SendMsg(netMsg);
            // Chunk 2 is forced to download right after the message is sent.
            App.game.assetManager.ForceDownloadChunk(2);
        }

        /// <summary>
        /// Does the same as CloseDialog, but is public.
        /// </summary>
        public void CloseUI()
        {
            App.game.guiMgr.CloseFrame("PackageDownLoad");
            PackageDownLoadFrame.UnRegister();
        }
    }
}
