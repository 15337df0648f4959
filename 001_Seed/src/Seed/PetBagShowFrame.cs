/*
 * Runs the PetBagShow pop-up that appears after looking up or buying a pet. The static Register
 * and UnRegister add and remove the frame by name, and Confirm closes it. PlayCardEffect attaches
 * a flip effect under PetBagShow's blast anchor. One second later, a coroutine switches the
 * received card to a matching backface effect scaled to the screen.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    class PetBagShowFrame : GUIFrame
    {
        public static PetBagShowFrame Instance = null;
        public Model pet;

        private GameObject petEffect;
        private string modelname;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetBagShowFrame>("PetBagShow");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PetBagShow", false);
        }

        public override void RegisterEvents()
        {
            // Instance is set on registration so PetBagFrame can call PlayCardEffect right after
            // ShowFrame.
            Instance = this;

            App.game.guiMgr.RegisterEvent("PetBagShow_Confirm", PetBagShow_Confirm);
        }

        public override void UnRegisteEvents()
        {
            // Any loaded model is destroyed before the reference is dropped, so it does not
            // outlive the frame.
            if (pet != null)
            {
                pet.DestroyModel();
                pet = null;
            }
            Instance = null;

            App.game.guiMgr.UnRegisterEvent("PetBagShow_Confirm");
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        private void PetBagShow_Confirm(string msg)
        {
            App.game.guiMgr.CloseFrame("PetBagShow");
            UnRegister();
        }

        public void UpdatePetModel(string modelName)
        {
        }

        private System.Collections.IEnumerator OnModelEffectPlayedEnd()
        {
            yield return new WaitForSeconds(1.2f);
        }

        /// <summary>
        /// 播放翻牌特效
        /// </summary>
        public void PlayCardEffect(string effectName)
        {
            // The effect prefab name is "fx_ui_chouka_" followed by the card effect name taken
            // from the pet table.
            GameObject ins = (GameObject)App.game.resMgr.Instantiate("fx_ui_chouka_" + effectName, false);
            // Assigning the parent keeps the effect's world position, so the local position and
            // scale are reset afterwards to sit it on the anchor.
            ins.transform.parent = PetBagShow.Instance.blastEffect.transform;
            ins.transform.localPosition = Vector3.zero;
            ins.transform.localScale = Vector3.one;

            // The coroutine runs on PetBagShow's component. Unity stops it if that object is
            // disabled or destroyed within the one-second wait.
            PetBagShow.Instance.StartCoroutine(StartPlayCardBackfaceEffect(effectName));
        }
        private System.Collections.IEnumerator StartPlayCardBackfaceEffect(string effectName)
        {
            yield return new WaitForSeconds(1f);
            PetBagShow.Instance.receiveItem.effectName = "fx_ui_chouka_beihou_" + effectName;
            PetBagShow.Instance.receiveItem.ShowCardEffect(false);
            // The particle start size shrinks as the screen gets taller. For example, a height of
            // 1080 gives 953.6 / 1080, about 0.88.
            PetBagShow.Instance.receiveItem.bgEffect.FindChild("fx_ui_chouka_kuang1").GetComponent<ParticleSystem>().startSize = 953.6f / Screen.height;
            PetBagShow.Instance.receiveItem.bgEffect.localScale = new Vector3(450f, 450f);
        }
    }
}
