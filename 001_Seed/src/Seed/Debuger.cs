/*
 * Sends messages to the Unity console and, when PlatformDefine.isWriteLog is set, also to
 * PlatformHelper.Log as text. JudgeDebug must run first to cache whether this is a debug build;
 * until it does, isDebug stays false and console output depends only on the write-log flag.
 */
using UnityEngine;

namespace Seed
{
	class Debuger
	{
        static bool isDebug;
        public Debuger()
        {
        }

        //调试模式
        public static void JudgeDebug()
        {
            isDebug = UnityEngine.Debug.isDebugBuild;
        }

        static bool IsDebug()
        {
            return isDebug;
        }

        public static void Log(object msg)
        {
            if (IsDebug() || PlatformDefine.isWriteLog)
            {
                UnityEngine.Debug.Log(msg);
            }

            if (PlatformDefine.isWriteLog)
            {
                // msg.ToString() is evaluated here, so a null msg raises a NullReferenceException
                // on this path.
                PlatformHelper.Log(msg.ToString());
            }


        }
        public static void LogWarning(object msg)
        {
            if (IsDebug() || PlatformDefine.isWriteLog)
            {
                UnityEngine.Debug.LogWarning(msg);
            }

            if (PlatformDefine.isWriteLog)
            {
                PlatformHelper.Log(msg.ToString());
            }
        }
        public static void LogError(object msg)
        {
            if (IsDebug() || PlatformDefine.isWriteLog)
            {
                UnityEngine.Debug.LogError(msg);
            }

            if (PlatformDefine.isWriteLog)
            {
                PlatformHelper.Log(msg.ToString());
            }

        }
    }
}
