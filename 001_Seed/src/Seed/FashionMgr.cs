/*
 * Keeps one shared, in-memory list of FashionInfo entries and the ids of the fashion and weapon
 * being tried on. Entries go in through AddFashion and are looked up by position or by fashionid
 * with a linear scan. The two update methods change every other entry of a given type and report
 * each changed entry to ProfileFrame.Instance.UpdateFashionState or
 * ProfileFrame.Instance.UpdateFashionUIState, so the profile screen follows the list. The list is
 * an untyped ArrayList, and each read casts its element to FashionInfo.
 */
using UnityEngine;
using System.Collections;

namespace Seed
{
        public class FashionMgr
        {
                public FashionMgr()
                {
                        
                }
                
                /// <summary>
                /// Created lazily by the Instance getter. Nothing here resets it, so the list lives
                /// until the process ends.
                /// </summary>
                private static FashionMgr instance = null;
                /// <summary>
                /// Both try-on ids start at -1, which is distinct from any id a caller has set to
                /// zero or above.
                /// </summary>
                private int tryfashionid = -1;
                private int tryweaponid = -1;
                private int curItemId;
                /// <summary>
                /// Elements are stored as object and cast back to FashionInfo on every read, so a
                /// caller adding any other type makes the getters throw InvalidCastException.
                /// </summary>
                public System.Collections.ArrayList FashionList = new System.Collections.ArrayList();

                public static FashionMgr Instance
                {
                        get 
                        {
                                if (instance == null)
                                {
                                        instance = new FashionMgr();
                                }
                                return instance;
                        }
                }
                
                public void AddFashion(FashionInfo info)
                {
                        FashionList.Add(info);
                }
                
                public void ClearFashionList()
                {
                        FashionList.Clear();
                }

                public int GetFashionCount()
                {
                        return FashionList.Count;
                }

                /// <summary>
                /// Only the upper bound is checked: an index equal to or past Count yields null
                /// instead of throwing.
                /// </summary>
                public FashionInfo GetFashionByIndex(int index)
                {
                        if (index < FashionList.Count)
                                return (FashionInfo)FashionList[index];
                        else 
                                return null;
                }
                
                /// <summary>
                /// Returns the first entry whose fashionid matches, or null when none does or the
                /// list is empty.
                /// </summary>
                public FashionInfo GetFashionById(int id)
                {
                        for (int i = 0; i < FashionList.Count; ++i)
                        {
                                FashionInfo t_fashioninfo = (FashionInfo)FashionList[i];
                                if (t_fashioninfo.fashionid == id)
                                        return t_fashioninfo;
                        }
                        return null;
                }
                
                /// <summary>
                /// The entry with fashionid == id is never touched. Only other entries of the same
                /// type whose state is currently 2 get the new state and a ProfileFrame
                /// notification. Example: id 5, type 1, entries {3, type 1, state 2} and {4, type
                /// 1, state 0}: only entry 3 changes.
                /// </summary>
                public void UpdateFashionState(int id, int state, int type)
                {
                        for (int i = 0; i < FashionList.Count; ++i)
                        {
                                FashionInfo t_fashioninfo = (FashionInfo)FashionList[i];
                                if (t_fashioninfo.fashionid != id && t_fashioninfo.type == type && t_fashioninfo.state == 2)
                                {
                                        t_fashioninfo.state = state;
                                        ProfileFrame.Instance.UpdateFashionState(t_fashioninfo);
                                }
                        }
                }
                
                /// <summary>
                /// Unlike UpdateFashionState, the old uistate is not checked against a fixed value.
                /// Every other entry of the same type whose uistate differs from state is changed
                /// and reported, so entries already holding that state cause no redundant UI call.
                /// </summary>
                public void UpdateFashionUIState(int id, int state, int type)
                {
                        for (int i = 0; i < FashionList.Count; ++i)
                        {
                                FashionInfo t_fashioninfo = (FashionInfo)FashionList[i];
                                if (t_fashioninfo.fashionid != id && t_fashioninfo.type == type
                                        && t_fashioninfo.uistate != state)
                                {
                                        t_fashioninfo.uistate = state;
                                        ProfileFrame.Instance.UpdateFashionUIState(t_fashioninfo);
                                }
                        }
                }
                
                public int GetFashionState(int id)
                {
                        for (int i = 0; i < FashionList.Count; ++i)
                        {
                                FashionInfo t_fashioninfo = (FashionInfo)FashionList[i];
                                if (t_fashioninfo.fashionid == id)
                                {
                                }
                        }
                        return 0;
                }
                
                public int TryFashionID
                {
                        get
                        {
                                return tryfashionid;
                        }
                        set
                        {
                                tryfashionid = value;
                        }

                }
                
                public int TryWeaponID
                {
                        get
                        {
                                return tryweaponid;
                        }
                        set
                        {
                                tryweaponid = value;
                        }
                }
                
                /// <summary>
                /// Backed by curItemId, which is 0 until a caller sets it, unlike the try-on ids
                /// that start at -1.
                /// </summary>
                public int CurFashionID
                {
                        set
                        {
                                curItemId = value;
                        }
                        get
                        {
                                return curItemId;
                        }
                }
        }
}
