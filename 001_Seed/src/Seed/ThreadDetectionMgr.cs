/*
 * Holds a set of keywords for process detection and reads running process names through an Android
 * Java helper. SetUpdate(true) clears the keywords and sends a request to the server, AddKeyword
 * fills the list, and IsCheck toggles detection.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Seed
{
    internal class ThreadDetectionMgr
    {
        private const float CountdownTime = 180f;
        private List<string> keywordList;
        private float detectionCountdown;
        private bool update;

        public ThreadDetectionMgr()
        {
            keywordList = new List<string>();
        }

        private static AndroidJavaObject AndroidUtils = null;
        /// <summary>
        /// The Java helper is fetched once through its static GetInstance and cached in a static
        /// field shared by all instances.
        /// </summary>
        private static AndroidJavaObject GetAndroidUtils()
        {
            if (AndroidUtils == null)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.obsidian.zhongyaozhinu.AndroidUtils");
                AndroidUtils = jc.CallStatic<AndroidJavaObject>("GetInstance");
            }

            return AndroidUtils;
        }
        private static string[] GetRunningProcNames()
        {
            string procNames = string.Empty;
            procNames = GetAndroidUtils().Call<string>("GetRunningProcessNames");
            // A null result from Java becomes one empty name, so callers always get an array.
            if(procNames == null)
            {
                return new string[] { string.Empty };
            }
            // Names arrive as a single string separated by '|'.
            return procNames.Split('|'); ;
        }

        public bool IsCheck
        {
            get { return update; }
            set { update = value; }
        }

        public void AddKeyword(string keyword)
        {
            // Duplicates are skipped, so repeated keyword lists leave one entry each.
            if (!keywordList.Contains(keyword))
            {
                keywordList.Add(keyword);
                Debuger.Log("ThreadDetectionMgr keyword : " + keyword);
            }
        }

       
        public void Start()
        {
            detectionCountdown = CountdownTime;
        }

        public void Update()
        {
        }

        public void SetUpdate(bool flag)
        {
            if(flag)
            {
                keywordList.Clear();
                MsgShared.SendIllegalThread();
            }
            else
            {
                update = false;
            }
        }

        public void Shutdown()
        {

            
        }
    }
}
