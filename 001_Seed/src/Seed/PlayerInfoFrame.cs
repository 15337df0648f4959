/*
 * Shows the local player's portrait, health, mana, level and experience on the HUD. Start finds
 * the widgets under a fixed path in the frame's root and publishes the frame through the static
 * Instance. Update then pushes health and mana ratios every frame. Level, experience and portrait
 * change only when callers use the setters.
 */
using UnityEngine;

namespace Seed
{
    class PlayerInfoFrame : GUIFrame
    {
        public static PlayerInfoFrame Instance = null;
	    NGUISlider hpslider;
		NGUISlider mpslider;
		UISprite icon;
		UILabel level;
        NGUIAnnularSlider expslider;

        public PlayerInfoFrame()
        {
       
        }

        public override void RegisterEvents()
        {
           
        }

        public override void UnRegisteEvents()
        {
           
        }

        public override void Start()
        {
            base.Start();
            Instance = this;

            Transform trans = Root.transform.FindChild("Camera/Anchor/Panel/Transform");

            icon = trans.FindChild("icon").GetComponent<UISprite>();
			hpslider = trans.FindChild("HP").GetComponent<NGUISlider>();
			mpslider = trans.FindChild("MP").GetComponent<NGUISlider>();
            level = trans.FindChild("exp/num").GetComponent<UILabel>();
            expslider = trans.FindChild("exp").GetComponent<NGUIAnnularSlider>();
 
        }

        public override void Update()
        {
            base.Update();
            // Until the local user and its actor data exist, nothing is pushed and the bars keep
            // their last values.
            if (App.game.localUserData == null ||App.game.localUserData.actorData ==null)
            {
                return;
            }
            // Both operands are cast to float so the ratio is fractional; with integer division
            // any value below the maximum would give 0. For example, HP 30 and HPMAX 120 gives
            // 0.25.
            setHP((float)App.game.localUserData.actorData.HP / (float)App.game.localUserData.actorData.HPMAX);
            setMP((float)App.game.localUserData.actorData.MP / (float)App.game.localUserData.actorData.MPMAX);
        }

        /// <summary>
        /// Only careers 1 and 2 pick a sprite and a vertical offset for the portrait. Any other
        /// value leaves the icon unchanged.
        /// </summary>
        public void setIcon()
        {
            //职业确定头像
            switch (App.game.localUserData.Career)
            {
                case 1:
                    icon.spriteName = "headhoupvp";
                    icon.transform.localPosition = new Vector3(0.0f, 3.77f, 0.0f);
                    break;
                case 2:
                    icon.spriteName = "headhupvp";
                    icon.transform.localPosition = new Vector3(0.0f, 1.42f, 0.0f);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The null guard makes calls made before Start (when the label is not yet looked up) do
        /// nothing; the other setters below follow the same rule.
        /// </summary>
        public void setLevel(int lv)
        {
            if (level != null)
            {
                level.text = lv.ToString();
            }
           
        }

        public void setHP(float hpvalue)
        {
			if (hpslider != null)
			{
				hpslider.currentvalue = hpvalue;
			}
        }

        public void setMP(float mpvalue)
        {
			if (mpslider != null)
			{
				mpslider.currentvalue = mpvalue;
			}
        }

        public void setExp(float exp)
        {
            if (expslider != null)
            {
                expslider.currentvalue = exp;
            }


        }
    }
}
