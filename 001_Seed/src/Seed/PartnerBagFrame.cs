/*
 * Lists the player's partners from CardMgr in a paged grid of 18 slots per page and lets the
 * player pick one. Start first sets the page count and Num, the total slot count, through
 * SetPartnerPage. UpdatePartners then fills slots in order and hides the slots left over. Clicking
 * a partner that is not in use checks its type and, if allowed, sends a use-card request with the
 * clicked id and CardMgr.CurPartnerID, then closes the frame. The close button and a close event
 * registered under "OpenTreasure" close it too.
 */
using System;

namespace Seed
{
    internal class PartnerBagFrame : GUIFrame
    {
        public static PartnerBagFrame Instance = null;

        /// <summary>
        /// Total slots across all pages (page * 18), set by SetPartnerPage; UpdatePartners hides
        /// the slots from the last filled one up to Num.
        /// </summary>
        public int Num;

        private int curClickItemIndex = -1;

        /// <summary>
        /// Page count; it stays -1 until SetPartnerPage runs.
        /// </summary>
        public int page = -1;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame <PartnerBagFrame>("PartnerBag");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PartnerBag", false);
        }

        public override void RegisterEvents()
        {
            PartnerBagFrame.Instance = this;
            App.game.guiMgr.RegisterEvent("PartnerBag_ClickItem", new GUIMgr.ButtonEvent(this.PartnerBag_ClickItem));
            App.game.guiMgr.RegisterEvent("PartnerBag_Close", new GUIMgr.ButtonEvent(this.PartnerBag_Close));
            // The same close handler is registered as a close event under "OpenTreasure".
            App.game.guiMgr.RegisterCloseEvent("OpenTreasure", new GUIMgr.ButtonEvent(this.PartnerBag_Close));
        }

        public override void UnRegisteEvents()
        {
            PartnerBagFrame.Instance = null;
            App.game.guiMgr.UnRegisterEvent("PartnerBag_ClickItem");
            App.game.guiMgr.UnRegisterEvent("PartnerBag_Close");
            App.game.guiMgr.UnRegisterCloseEvent("OpenTreasure");
        }

        private void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("PartnerBag");
            PartnerBagFrame.UnRegister();
        }

        public override void Start()
        {
            base.Start();
            this.InitPartners();
            this.UpdatePartners();
        }

        public override void Update()
        {
            base.Update();
        }

        public void InitPartners()
        {
            this.SetPartnerPage();
        }

        public void SetPartnerPage()
        {
            int partnerCount = CardMgr.Instance.GetPartnerCount();
            // Rounds up to whole pages. For example, 37 partners give 2 full pages plus a
            // remainder, so 3 pages and Num = 54; 0 partners give 0 pages.
            int fullPages = partnerCount / 18;
            if (partnerCount % 18 == 0)
            {
                this.page = fullPages;
            }
            else
            {
                this.page = fullPages + 1;
            }
            PartnerBag.Instance.PartnerObjsController.AddPages(this.page);
            // Page tags beyond the pages needed are hidden.
            for (int i = this.page; i < PartnerBag.Instance.PartnerObjsController.pageTags.Length; i++)
            {
                ((UnityEngine.Component)PartnerBag.Instance.PartnerObjsController.pageTags[i]).gameObject.SetActive(false);
            }
            this.Num = this.page * 18;
        }

        public void UpdatePartners()
        {
            int shown = 0;
            // i walks every partner, but shown counts only placed ones. Partners with state -1 or
            // no table row are skipped, so filled slots stay contiguous.
            for (int i = 0; i < CardMgr.Instance.GetPartnerCount(); i++)
            {
                PartnerInfo partnerInfoByIndex = CardMgr.Instance.GetPartnerInfoByIndex(i);
                if (partnerInfoByIndex != null)
                {
                    s_card_partner_info.s_card_partner_info_data dataById = s_card_partner_info.GetDataById(partnerInfoByIndex.id);
                    if (dataById != null)
                    {
                        string text = App.game.multiLangMgr.GetText(dataById.wordShow, null);
                        if (partnerInfoByIndex.state != -1)
                        {
                            PartnerItem itemByIndex = PartnerBag.Instance.PartnerObjsController.GetItemByIndex(shown, 0L);
                            // Partners not in use are shown plain. Those in use show the protect
                            // text and a half-transparent mask, and clicking them does nothing.
                            if (!partnerInfoByIndex.is_use)
                            {
                                itemByIndex.SetBgIcon(dataById.cardBackground);
                                itemByIndex.SetIcon(dataById.cardModel);
                                // Zeroes all four paddings on the icon's atlas sprite.
                                itemByIndex.icon.GetAtlasSprite().paddingBottom = 0;
                                itemByIndex.icon.GetAtlasSprite().paddingLeft = 0;
                                itemByIndex.icon.GetAtlasSprite().paddingRight = 0;
                                itemByIndex.icon.GetAtlasSprite().paddingTop = 0;
                                itemByIndex.Setlvl(partnerInfoByIndex.level);
                                itemByIndex.propText.text = text;
                                itemByIndex.SetStar(dataById.starNum, dataById.starIcon);
                                ((UnityEngine.Component)itemByIndex.protectText).gameObject.SetActive(false);
                                ((UnityEngine.Component)itemByIndex.mask).gameObject.SetActive(false);
                                itemByIndex.id = partnerInfoByIndex.severid;
                                NGUIButtonEvent component = ((UnityEngine.Component)itemByIndex).gameObject.GetComponent<NGUIButtonEvent>();
                                if (component != null)
                                {
                                    // The tag holds the server id, which PartnerBag_ClickItem
                                    // parses back as a long.
                                    component.Tag = partnerInfoByIndex.severid.ToString();
                                }
                            }
                            else
                            {
                                itemByIndex.SetBgIcon(dataById.cardBackground);
                                itemByIndex.SetIcon(dataById.cardModel);
                                itemByIndex.icon.GetAtlasSprite().paddingBottom = 0;
                                itemByIndex.icon.GetAtlasSprite().paddingLeft = 0;
                                itemByIndex.icon.GetAtlasSprite().paddingRight = 0;
                                itemByIndex.icon.GetAtlasSprite().paddingTop = 0;
                                itemByIndex.Setlvl(partnerInfoByIndex.level);
                                itemByIndex.propText.text = text;
                                itemByIndex.SetStar(dataById.starNum, dataById.starIcon);
                                ((UnityEngine.Component)itemByIndex.protectText).gameObject.SetActive(true);
                                ((UnityEngine.Component)itemByIndex.mask).gameObject.SetActive(true);
                                itemByIndex.mask.alpha = 0.5f;
                                itemByIndex.id = partnerInfoByIndex.severid;
                                NGUIButtonEvent component = ((UnityEngine.Component)itemByIndex).gameObject.GetComponent<NGUIButtonEvent>();
                                if (component != null)
                                {
                                    component.Tag = partnerInfoByIndex.severid.ToString();
                                }
                            }
                            shown++;
                        }
                    }
                }
            }
            // Hides the unused slots. For example, with 37 partners and one skipped, 36 are shown
            // and slots 36 to 53 are hidden.
            for (int j = shown; j < this.Num; j++)
            {
                PartnerItem emptyItem = PartnerBag.Instance.PartnerObjsController.GetItemByIndex(j, 0L);
                if (emptyItem != null)
                {
                    ((UnityEngine.Component)emptyItem).gameObject.SetActive(false);
                }
            }
        }

        private void PartnerBag_ClickItem(string msg)
        {
            // A message that is not numeric makes Convert.ToInt64 throw.
            long partnerId = Convert.ToInt64(msg);
            PartnerInfo partnerInfoById = CardMgr.Instance.GetPartnerInfoById(partnerId);
            if (partnerInfoById != null)
            {
                if (!partnerInfoById.is_use)
                {
                    s_card_partner_info.s_card_partner_info_data dataById = s_card_partner_info.GetDataById(partnerInfoById.id);
                    // A partner of a type CardMgr reports as the same shows a message, and the
                    // frame stays open.
                    if (CardMgr.Instance.IsSameType(dataById.partnerType))
                    {
                        CommonDialogFrame.ShowMessage(App.game.multiLangMgr.GetText(12028, null), string.Empty, null, false);
                        return;
                    }
                    // The target id is recorded before the request goes out, with the current
                    // partner id sent alongside.
                    CardMgr.Instance.DestPartnerID = partnerId;
                    MsgCard.SendUseCard(partnerId, CardMgr.Instance.CurPartnerID);
                }
                else
                {
                    // Clicking a partner already in use leaves the frame open.
                    return;
                }
            }
            // Reached after a use request is sent, or when the id matches no partner.
            App.game.guiMgr.CloseFrame("PartnerBag");
            PartnerBagFrame.UnRegister();
        }

        private void PartnerBag_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("PartnerBag");
            PartnerBagFrame.UnRegister();
        }
    }
}
