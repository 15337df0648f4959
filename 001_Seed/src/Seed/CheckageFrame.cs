/*
 * Runs an age-check popup in which the player picks a year and a month from drop-down grids, then
 * either confirms, which sends a birthday request, or closes the popup, which unregisters it.
 * RegisterEvents publishes the static instance and binds four GUI events, and Start hides both
 * grids. Each switch handler toggles its grid and fills it with label items the first time it
 * opens. All widgets live on the Checkage view's instance, so that view must exist before Start or
 * any handler runs.
 */
using System;
using UnityEngine;using DG.Tweening;

namespace Seed
{
    class CheckageFrame : GUIFrame
    {
        public static CheckageFrame instance;
		/// <summary>
		/// Set once the year items have been created, so reopening the list does not add a second
		/// set of labels.
		/// </summary>
		bool isinityearlist = false;
		bool isinitmonthlist = false;

		int Account_Birthday = 0;

        public CheckageFrame()
        {
            
        }

		/// <summary>
		/// Writes of zero are ignored, so a zero never replaces a stored birthday; reads return the
		/// last kept value, which starts at zero.
		/// </summary>
		public int Account_birthday
        {
            get
            {
                return Account_Birthday;
            }
            set
            {
				if(value != 0)
				{
					Account_Birthday = value;
				}
            }
        }
		

		public override void RegisterEvents()
        {
			instance = this;
			App.game.guiMgr.RegisterEvent("switchyearlist", switchyearlist);
			App.game.guiMgr.RegisterEvent("switchmonthlist", switchmonthlist);
			App.game.guiMgr.RegisterEvent("checkage_comfirm", checkage_comfirm);
			App.game.guiMgr.RegisterEvent("checkage_close", checkage_close);
        }

		/// <summary>
		/// Both grids start hidden, so the first switch call for each one opens it and builds its
		/// items.
		/// </summary>
		public override void Start()
		{
			Checkage.instance.yearuiGridobj.SetActive(false);
			Checkage.instance.monthuiGridobj.SetActive(false);
		}

        public override void UnRegisteEvents()
        {
			App.game.guiMgr.UnRegisterEvent("switchyearlist");
			App.game.guiMgr.UnRegisterEvent("checkage_comfirm");
			App.game.guiMgr.UnRegisterEvent("checkage_close");
			App.game.guiMgr.UnRegisterEvent("switchmonthlist");
			instance = null;
        }

		private void Init_yearList()
		{
			// The first year comes from config row 50025 and the loop stops before 2017, so a
			// start of 2000 gives labels 2000 through 2016, and a start at or above 2017 gives no
			// items at all.
			int reyear = Convert.ToInt32(s_config_info.GetDataById(50025).number);
			for(int i = reyear;i<2017;i++)
			{
				GameObject item = UnityEngine.Object.Instantiate(Checkage.instance.yearitemobj) as GameObject;
				// Each copy is parented under the year grid and set to a fixed small offset and
				// unit scale, so every child of the grid starts the same.
				item.transform.parent = Checkage.instance.yearuiGridobj.transform;
				item.transform.localPosition = new Vector3(0, -3, 0);
				item.transform.localScale = new Vector3(1, 1, 1);
				item.SetActive(true);
				item.GetComponentInChildren<UILabel>().text = Convert.ToString(i);
				
			}
			isinityearlist = true;
		}

		private void switchyearlist(string msg)
		{
			if (Checkage.instance.yearuiGridobj.activeSelf == true)
			{
				Checkage.instance.yearuiGridobj.SetActive(false);

			}
			else
			{
				Checkage.instance.yearuiGridobj.SetActive(true);
				if(!isinityearlist)
				{
					Init_yearList();
				}
			}
		}

		private void switchmonthlist(string msg)
		{
			if (Checkage.instance.monthuiGridobj.activeSelf == true)
			{
				Checkage.instance.monthuiGridobj.SetActive(false);
				// The confirm button is disabled while the month list is open and enabled again
				// when it closes, so confirming is only possible with the list hidden.
				Checkage.instance.comfirmbtn.enabled = true;
			}
			else
			{
				Checkage.instance.monthuiGridobj.SetActive(true);
				if(!isinitmonthlist)
				{
					Init_monthlist();
				}
				Checkage.instance.comfirmbtn.enabled = false; 
			}
		}

		private void Init_monthlist()
		{
			int remonth = 1;
			// Fills labels 1 through 12; like the year list, it is built only on the first open.
			for(int i = remonth;i<13;i++)
			{
				GameObject item = UnityEngine.Object.Instantiate(Checkage.instance.monthitemobj) as GameObject;
				item.transform.parent = Checkage.instance.monthuiGridobj.transform;
				item.transform.localPosition = new Vector3(0, -3, 0);
				item.transform.localScale = new Vector3(1, 1, 1);
				item.SetActive(true);
				item.GetComponentInChildren<UILabel>().text = Convert.ToString(i);
				
			}
			isinitmonthlist = true;
		}

		private void checkage_comfirm(string msg)
		{
			MsgAccount.SendAccountBirthdaySet();
		}

		private void checkage_close(string msg)
		{
			App.game.guiMgr.UnRegisterFrame("Checkage", false);
		}

    }
}
