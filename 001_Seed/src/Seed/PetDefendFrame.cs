using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The pet defence screen of the pet tabs: the book of defence pages (opened pages raise the
    /// pets' properties), and for an opened page the pets that can guard it. ReturnCount counts the
    /// page opened from the book, which the tab's back button closes first.
    /// </summary>
    class PetDefendFrame : GUIFrame
    {
        public static PetDefendFrame Instance = null;
        
        public int ReturnCount = 0;
        
        private int curPage = 0;
        
        private PetMgr.PetInfo defendPet;
        private bool defendState;
        
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetDefendFrame>("PetDefend");
        }
        
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PetDefend", false);
        }
        
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("PetDefend_ClickBook", PetDefend_ClickBook);
            App.game.guiMgr.RegisterEvent("PetDefend_Active", PetDefend_Active);
            App.game.guiMgr.RegisterEvent("PetDefend_Upgrade", PetDefend_Upgrade);
            App.game.guiMgr.RegisterEvent("PetDefend_Defend", PetDefend_Defend);
            App.game.guiMgr.RegisterEvent("PetDefend_UnDefend", PetDefend_UnDefend);
        }
        
        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("PetDefend_ClickBook");
            App.game.guiMgr.UnRegisterEvent("PetDefend_Active");
            App.game.guiMgr.UnRegisterEvent("PetDefend_Upgrade");
            App.game.guiMgr.UnRegisterEvent("PetDefend_Defend");
            App.game.guiMgr.UnRegisterEvent("PetDefend_UnDefend");
        }
        
        public override void Start()
        {
            base.Start();
            ShowBook();
        }
        
        public void PetDefend_Close()
        {
            App.game.guiMgr.CloseFrame("PetDefend");
            UnRegister();
        }
        
        private bool IsPageOpen(int page)
        {
            foreach (PetMgr.DefendBookInfo book in PetMgr.Instance.openDefendBookL)
            {
                if (book.Id == page)
                {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Back to the book of pages.
        /// </summary>
        public void ShowBook()
        {
            PetDefend.Instance.ShowBookTab();
            PetDefend.Instance.SetOpenInfo(false);
        }
        
        /// <summary>
        /// msg is the page: an opened page shows its guards, a closed one what opening it costs.
        /// </summary>
        private void PetDefend_ClickBook(string msg)
        {
            curPage = int.Parse(msg);
            bool isOpen = IsPageOpen(curPage);
            PetDefend.Instance.SetOpenInfo(isOpen);
            if (isOpen)
            {
                ReturnCount = 1;
                ShowPets();
            }
        }
        
        private void PetDefend_Active(string msg)
        {
            MsgPet.SendActiveDefendPage(curPage);
        }
        
        private void PetDefend_Upgrade(string msg)
        {
            MsgPet.SendDefendUpgrade(curPage);
        }
        
        /// <summary>
        /// msg is the pet row; the pet and what it is set to are kept for the reply.
        /// </summary>
        private void PetDefend_Defend(string msg)
        {
            defendPet = PetMgr.Instance.GetPetByIndex(int.Parse(msg));
            defendState = true;
            MsgPet.SendSetDefend(defendPet.Id, curPage, true);
        }
        
        private void PetDefend_UnDefend(string msg)
        {
            defendPet = PetMgr.Instance.GetPetByIndex(int.Parse(msg));
            defendState = false;
            MsgPet.SendSetDefend(defendPet.Id, curPage, false);
        }
        
        private void ShowPets()
        {
            PetDefend.Instance.ShowPetTab();
            PetDefend.Instance.AttrCurVal = PetMgr.Instance.openDefendBookL.Find(book => book.Id == curPage).point.ToString();
            int count = PetMgr.Instance.GetPetCount();
            PetDefend.Instance.petItemsDefendControl.CreatePetDefendItems(count);
            for (int i = 0; i < count; i++)
            {
                PetMgr.PetInfo pet = PetMgr.Instance.GetPetByIndex(i);
                PetDefendItem item = PetDefend.Instance.petItemsDefendControl.GetPetDefendItem(i);
                item.SetIcon(CommonTools.getPetIcon(pet.Id));
                item.SetIconBorder(CommonTools.getPetQuality(pet.Id, pet.quality));
                item.Name = CommonTools.getPetName(pet.Id, pet.quality);
                item.Rank = pet.level.ToString();
                item.Combat = pet.combat.ToString();
                item.SetDefend(pet.defend);
            }
        }
        
        // Replies that change the pages or the guards: the page's guards are shown again with the change (reading
        // the pets again from the server would switch the tabs back to the pet screen).
        public void ResponseDefend()
        {
            defendPet.defend = defendState;
            ShowPets();
        }
        
        public void ResponseActiveDefendPage()
        {
            PetMgr.DefendBookInfo book = new PetMgr.DefendBookInfo();
            book.Id = curPage;
            PetMgr.Instance.openDefendBookL.Add(book);
            PetDefend_ClickBook(curPage.ToString());
        }
        
        public void ResponseDefendUpgrade()
        {
            int index = PetMgr.Instance.openDefendBookL.FindIndex(book => book.Id == curPage);
            PetMgr.DefendBookInfo upgraded = PetMgr.Instance.openDefendBookL[index];
            upgraded.point++;
            PetMgr.Instance.openDefendBookL[index] = upgraded;
            ShowPets();
        }
    }
}
