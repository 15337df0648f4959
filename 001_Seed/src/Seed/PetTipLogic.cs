/*
 * Queues notices for newly gained pets and pet souls and shows them one at a time on the main city
 * pet tip panel. AddPet and AddPetSoul append to petTipList (soul notices for the same id merge)
 * and call ShowTip, which renders only the head of the list. RemoveTip consumes the head, opening
 * the pet view for pet notices, hides the panel and calls ShowTip again so the next notice
 * appears. RemoveAllTips empties the queue and hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    public class PetTipLogic : LogicModel
    {
		private static PetTipLogic instance = null;

		public static PetTipLogic Instance {
			get {
				if( PetTipLogic.instance == null ) 
					PetTipLogic.instance = new PetTipLogic();
				return PetTipLogic.instance;
			}
		}

        public PetTipLogic()
            : base("PetTipLogic")
        {
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        public override void Shutdown()
        {
            base.Shutdown();
        }

        /// <summary>
        /// Selects which half of the tip panel is shown and how Id and num are read.
        /// </summary>
        enum TipType
        {
            Pet,
            PetSoul,
        }

        /// <summary>
        /// For Pet, num holds the quality; for PetSoul, Id is an item id and num a running count.
        /// </summary>
        class PetTipInfo
        {
            public TipType type;
            public int Id;
            public int num;
        }

        List<PetTipInfo> petTipList = new List<PetTipInfo>();

        /// <summary>
        /// Each pet notice is a separate entry, even for a repeated pet id.
        /// </summary>
        public void AddPet( int pet_id, int pet_quality)
        {
            PetTipInfo t = new PetTipInfo();
            t.Id = pet_id;
            t.num = pet_quality;
            t.type = TipType.Pet;
            petTipList.Add(t);
            ShowTip();
        }

        /// <summary>
        /// Souls for the same id merge into one entry: adding 5 and then 3 leaves one entry showing
        /// 8, wherever it sits in the queue.
        /// </summary>
        public void AddPetSoul(int pet_id, int num)
        {
            int i = 0;
            int c = petTipList.Count;
            for (; i < c; ++i)
            {
                if (petTipList[i].type == TipType.PetSoul && pet_id == petTipList[i].Id)
                {
                    break;
                }
            }

            if (i < c)
            {
                petTipList[i].num += num;
            }
            else
            {
                PetTipInfo t = new PetTipInfo();
                t.Id = pet_id;
                t.num = num;
                t.type = TipType.PetSoul ;
                petTipList.Add(t);
            }
            ShowTip();
        }

        /// <summary>
        /// Shows only the head; with an empty list nothing changes, so hiding is left to RemoveTip
        /// and RemoveAllTips.
        /// </summary>
        public void ShowTip()
        {
            if( MainCityFuncFrame.Instance != null)
            {
                if(petTipList.Count > 0)
                {
                    PetTipInfo t = petTipList[0];

                    if(t.type == TipType.Pet)
                    {
                        // Scale 1 or 0 is used as the show and hide switch for the two layouts.
                        MainCityFunc.Instance.pettip.Trans_PetTip.localScale = Vector3.one;
                        MainCityFunc.Instance.pettip.Trans_PetSoulTip.localScale = Vector3.zero;
                        s_pet_info_info.s_pet_info_info_data data = s_pet_info_info.GetDataById(t.Id);
                        List<s_pet_evolution_info.s_pet_evolution_info_data> data2 = null;  
                        // The name and frame come from the first evolution row matching the pet id
                        // and the stored quality.
                        data2 = s_pet_evolution_info.GetDataByQuery(new string[]{"pet_id", "quality"},new string[]{"==", "=="},new string[]{t.Id.ToString(), t.num.ToString()});  
                        MainCityFunc.Instance.pettip.Label_PetName.text = App.game.multiLangMgr.GetText(data2[0].name);
                        MainCityFunc.Instance.pettip.Texture_PetIcon.SetTexture(data.icon);
                        MainCityFunc.Instance.pettip.Sprite_PetBorder.spriteName = data2[0].image_kuang;
                    }
                    else if(t.type == TipType.PetSoul)
                    {
                        MainCityFunc.Instance.pettip.Trans_PetTip.localScale = Vector3.zero;
                        MainCityFunc.Instance.pettip.Trans_PetSoulTip.localScale = Vector3.one;
                        s_item_info.s_item_info_data data = s_item_info.GetDataById(t.Id);
                        MainCityFunc.Instance.pettip.Label_PetSoulName.text = App.game.multiLangMgr.GetText(data.name);
                        MainCityFunc.Instance.pettip.Label_PetSoulNum.text = t.num.ToString();
                        MainCityFunc.Instance.pettip.Texture_PetSoulIcon.SetTexture(data.icon);
                        MainCityFunc.Instance.pettip.Sprite_PetSoulBorder.spriteName = CommonTools.GetItemQualityBg(data.quality);
                    }

                    // Makes the whole panel visible after the inner layout is chosen.
                    MainCityFunc.Instance.pettip.transform.localScale = Vector3.one;
                    
                }
            }
        }

        public void RemoveTip()
        {
            if(petTipList.Count > 0)
            {
                PetTipInfo t = petTipList[0];
                if(MainCityFunc.Instance != null)
                {
                    if(t.type == TipType.Pet)
                    {
                        MsgPet.openPetType = MsgPet.OpenPetTypeE.Normal;

                        // The tab frame is registered and shown before requesting pet info, so
                        // that PetFrame.DefaultSelectPetId applies when the reply arrives.
                        if (PetTapFrame.Instance == null)
                        {
                            PetTapFrame.Register();
                            App.game.guiMgr.ShowFrame("WinTap", false);
                        }
                        MsgPet.SendFindPetInfo(t.Id);
                        PetFrame.DefaultSelectPetId = t.Id;
                    }
                    else if(t.type == TipType.PetSoul)
                    {
                        
                    }
                    
                    MainCityFunc.Instance.pettip.transform.localScale = Vector3.zero;
                }
                // The head is dropped even when the main city panel is missing, so the queue still
                // advances.
                petTipList.RemoveAt(0);
            }
            // Shows the next queued notice, if any, right after the panel was hidden.
            ShowTip();
        }

        public void RemoveAllTips()
        {
            petTipList.Clear();
            if(MainCityFuncFrame.Instance != null)
                MainCityFunc.Instance.pettip.transform.localScale = Vector3.zero;
        }
    }
}
