using System;
using System.IO;
using System.Xml;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Keeps the client's report file: the errors Unity logs and the frame rate of each battle, as
    /// XML at FilePath, which Main uploads when CheckNeedPost finds an error in it.
    /// </summary>
    class Log
    {
        /// <summary>
        /// Round-trip samples in seconds. Min starts high so the first sample sets it.
        /// </summary>
        public class Record
        {
            public float Min = float.MaxValue;
            public float Max = 0;
            public float Sum = 0;
            public int Count = 0;
        }

        private static Log instance = null;
        public static Log Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Log();
                }
                return instance;
            }
        }

        public string FileName = "log.xml";
        public Record attackRecord = new Record();
        public Record damageRecord = new Record();

        private XmlDocument doc = null;
        private float fpsStartTime = 0;
        private int fpsStartFrame = 0;

        public string FilePath
        {
            get { return PlatformDefine.PersistentDataPath() + FileName; }
        }

        public void RegisterLog()
        {
            Application.RegisterLogCallback(HandleLog);
        }

        public void UnRegisterLog()
        {
            Application.RegisterLogCallback(null);
        }

        /// <summary>
        /// True when the file holds at least one error, exception or failed assert.
        /// </summary>
        public bool CheckNeedPost()
        {
            if (!File.Exists(FilePath))
            {
                return false;
            }
            XmlDocument file = new XmlDocument();
            file.Load(FilePath);
            return file.SelectSingleNode("/log/error") != null;
        }

        /// <summary>
        /// Writes the frame rate since ResetFps for one battle map, with the average round trip of
        /// attack and damage messages in that time, then starts the attack and damage samples anew.
        /// </summary>
        public void AddFpsRecord(int duplicateId)
        {
            float time = Time.realtimeSinceStartup - fpsStartTime;
            if (time <= 0)
            {
                return;
            }
            XmlElement fps = NewEntry("fps");
            fps.SetAttribute("map", duplicateId.ToString());
            fps.SetAttribute("value", ((Time.frameCount - fpsStartFrame) / time).ToString("0.0"));
            fps.SetAttribute("attack", Average(attackRecord));
            fps.SetAttribute("damage", Average(damageRecord));
            doc.Save(FilePath);
            attackRecord = new Record();
            damageRecord = new Record();
        }

        public void ResetFps()
        {
            fpsStartTime = Time.realtimeSinceStartup;
            fpsStartFrame = Time.frameCount;
        }

        private static string Average(Record record)
        {
            return record.Count > 0 ? (record.Sum / record.Count).ToString("0.000") : "0";
        }

        /// <summary>
        /// Plain messages and warnings are not kept.
        /// </summary>
        private void HandleLog(string condition, string stackTrace, LogType type)
        {
            if (type == LogType.Log || type == LogType.Warning)
            {
                return;
            }
            XmlElement error = NewEntry("error");
            error.SetAttribute("type", type.ToString());
            error.SetAttribute("message", condition);
            error.InnerText = stackTrace;
            doc.Save(FilePath);
        }

        private XmlElement NewEntry(string name)
        {
            if (doc == null)
            {
                doc = new XmlDocument();
                doc.AppendChild(doc.CreateElement("log"));
            }
            XmlElement entry = doc.CreateElement(name);
            entry.SetAttribute("time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            doc.DocumentElement.AppendChild(entry);
            return entry;
        }
    }
}
