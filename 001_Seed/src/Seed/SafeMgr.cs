/*
 * Groups the process-detection and clock-speed managers and forwards the Start, Update and
 * Shutdown lifecycle calls to each of them.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Seed{
internal class SafeMgr
	{
		public ThreadDetectionMgr threadDetctionMgr ;
        public DeviceSpeed deviceSpeed;

		public SafeMgr()
		{
            threadDetctionMgr = new ThreadDetectionMgr();
            deviceSpeed = new DeviceSpeed();
    }

		public void Start()
		{
            if (threadDetctionMgr != null)
            {
                threadDetctionMgr.Start();
            }
            if (deviceSpeed != null)
            {
                deviceSpeed.Start();
            }
        }
		
		public void Update()
		{
            if (threadDetctionMgr != null)
            {
                threadDetctionMgr.Update();
            }
            if (deviceSpeed != null)
            {
                deviceSpeed.Update();
            }
        }
		
		public void Shutdown()
		{
            if (threadDetctionMgr != null)
            {
                threadDetctionMgr.Shutdown();
            }
            if (deviceSpeed != null)
            {
                deviceSpeed.Shutdown();
            }
        }
		
		public void Pause(bool flag)
		{
            
		}


        /// <summary>
        /// Passing true clears the keyword list and sends a request to the server; passing false
        /// turns checking off.
        /// </summary>
        public void OpenThreadDetction(bool flag)
        {
            threadDetctionMgr.SetUpdate(flag);
        }

        /// <summary>
        /// Each keyword is added without duplicates, and checking is switched on only after the
        /// whole list is in.
        /// </summary>
        public void AddIllegalThread(List<string> keywords)
        {
            for (int i = 0, max = keywords.Count; i < max; i++)
            {
                threadDetctionMgr.AddKeyword(keywords[i]);
            }

            threadDetctionMgr.IsCheck = true;
        }

	}

}
