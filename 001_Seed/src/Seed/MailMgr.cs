/*
 * Holds the client's mail list and the id of the currently open mail, with lookups, counts,
 * sorting and removal all driven by an integer state and the bOther flag. GetCloseMailCount counts
 * state 1, and ClearMailItems empties a mail's items, clears bOther and sets state 3.
 * GetUnreceiveMail, IsRemoveMailIcon and DelOpenMails combine state and bOther. Callers set
 * CurMailID before calling ClearMailItems or DelCurMail, which act on that mail.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    public class MailMgr
    {
        public List<MailInfo> MailList = new List<MailInfo>();
        public SignInfo CurSignInfo = new SignInfo();

        private int curSignDay = 0;
        private long curId = 0;
        private int curCloseMail = 0;
        private int curMailIndex = -1;

        private static MailMgr instance = null;
        public static MailMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MailMgr();
                }
                return instance;
            }
        }

        public void AddMail(MailInfo info)
        {
            MailList.Add(info);
        }

        public void ClearMailList()
        {
            MailList.Clear();
        }

        public MailInfo GetMailById(long id)
        {
            for (int i = 0; i < MailList.Count; i++)
            {
                MailInfo info = MailList[i];
                if (info.id == id)
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// Out-of-range indexes, including -1, return null instead of throwing.
        /// </summary>
        public MailInfo GetMailByIndex(int index)
        {
            if (index < 0 || index >= MailList.Count)
            {
                return null;
            }
            return  MailList[index];
        }

        /// <summary>
        /// Returns the first mail with bOther set in state 1 or 2, or null if none.
        /// </summary>
        public MailInfo GetUnreceiveMail()
        {
            foreach (MailInfo It in MailList )
            {
	            if (It.bOther)
                {
                    if (It.state == 1 || It.state == 2)
                        return It;
                }
            }
            return null;
        }

        public int FindMailIndexById(long id)
        {
            for (int i = 0; i < MailList.Count; i++)
            {
                MailInfo info = MailList[i];
                if (info.id == id)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Does nothing when CurMailID matches no mail; the open content frame, if any, is cleared
        /// as well.
        /// </summary>
        public void ClearMailItems()
        {
            MailInfo info = GetMailById(curId);
            if (info != null)
            {
                info.bOther = false;
                info.state = 3;
                info.MailItemList.Clear();
                if (MailContentFrame.Instance != null)
                {
                    MailContentFrame.Instance.ClearItems();
                }
            }
        }

        public int GetCloseMailCount()
        {
            int count = 0;
            for (int i = 0; i < MailList.Count; i++)
            {
                MailInfo info = MailList[i];
                if (info.state == 1)
                {
                    count++;
                }

            }
            return count;
        }

        /// <summary>
        /// The icon may be removed only when the user's curMailNum is 0, no mail is in state 1, and
        /// every mail with bOther is in state 3. An empty list with a count of 0 returns true.
        /// </summary>
        public bool IsRemoveMailIcon()
        {
            if (App.game.localUserData.curMailNum > 0)
                return false;

            for (int i = 0; i < MailList.Count; i++)
            {
                MailInfo info = MailList[i];
                if (info.state == 1)
                    return false;
                if (info.bOther && info.state != 3)
                    return false;
            }
            return true;
        }

        public int GetMailListCount()
        {
            return MailList.Count;
        }

        /// <summary>
        /// Returns -1 when left has the larger state, or the same state and the larger time, 1 in
        /// the reverse cases, and 0 when both match.
        /// </summary>
        public int compareFunc(MailInfo left, MailInfo right)
        {
            if (left.state < right.state)
                return 1;
            else if (left.state > right.state)
                return -1;
            if (left.time < right.time)
                return 1;
            else if (left.time > right.time)
                return -1;
            return 0;
        }

        /// <summary>
        /// Exchange sort that swaps whenever compareFunc is negative. The result has the lowest
        /// state first and, within a state, the smallest time first. For example, states 3,1,2
        /// become 1,3,2 and then 1,2,3.
        /// </summary>
        public void SortMail()
        {
            for (int i = 0; i < MailList.Count; i++)
            {
                for (int j = i + 1; j < MailList.Count; j++)
                {
                    if (compareFunc(MailList[i], MailList[j]) < 0)
                    {
                        MailInfo temp = MailList[j];
                        MailList[j] = MailList[i];
                        MailList[i] = temp;
                    }
                }
            }
        }

        /// <summary>
        /// Removes state-2 mail without bOther and all state-3 mail. The i-- re-examines the
        /// element that RemoveAt shifted into slot i, which would otherwise be skipped.
        /// </summary>
        public void DelOpenMails()
        {
            for (int i = 0; i < MailList.Count; i++)
            {
                MailInfo info = MailList[i];
                if (info.state == 2 && info.bOther == false)
                {
                    MailList.RemoveAt(i);
                    i--;
                }
                else if (info.state == 3)
                {
                    MailList.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// No-op when CurMailID is not found; after a removal, curId becomes -1 so a repeated call
        /// removes nothing.
        /// </summary>
        public void DelCurMail()
        {
            int ret = FindMailIndexById(curId);
            if (ret == -1)
            {
                return;
            }
            curId = -1;
            MailList.RemoveAt(ret);
        }

        public int CurMailIndex
        {
            get { return curMailIndex; }
            set { curMailIndex = value; }
        }

        public long CurMailID
        {
            get { return curId; }
            set { curId = value; }
        }

        public int CurCloseMail
        {
            get { return curCloseMail; }
            set { curCloseMail = value; }
        }

    }
}
