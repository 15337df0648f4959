/*
 * Looks up localized strings from the s_multi_language table in the language chosen by langtype
 * and fills '#' placeholders with values from the caller. ReadKeyList must run before name-based
 * lookups, because it builds the name-to-id map they use. Id-based lookups go straight to the
 * table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace Seed
{
    class MultiLangMgr
    {
         /// <summary>
         /// Chooses which column of a table row GetText returns; Korean by default.
         /// </summary>
         public LangType langtype = LangType.Korean;
         private Dictionary<string,int> keylist  = new  Dictionary<string, int>();
         public  MultiLangMgr()
         {
         }

         public void Start()
         {
         }

         public void Update()
         {
         }

         public void Shutdown()
         {
         }

         public void ReadKeyList()
         {
             foreach (s_multi_language.s_multi_language_data data in s_multi_language.getInstance().dataMap.Values )
             {
                // The first row seen for a name wins, and later rows with the same name are
                // ignored.
                if (!keylist.ContainsKey(data.name))
                {
                    keylist.Add(data.name,data.id);
                }

             }
         }
         
         public string GetText(int id,params string[] replace)
         {
             // An unknown id, or a langtype the switch does not list, leaves the result empty.
             string re = string.Empty;
             s_multi_language.s_multi_language_data data = s_multi_language.GetDataById(id);
             if (data != null)
             {
                 switch (langtype)
                 {
                     case  LangType.English:
                         re = data.English;
                         break;
                     case LangType.Simplified:
                         re = data.Simplified;
                         break;
                     case LangType.Traditional:
                         re = data.Traditional;
                         break;
                     case LangType.Korean:
                         re = data.Korean;
                         break;
                     case LangType.Japanese:
                         re = data.Japanese;
                         break;

                 }
             }

             // Each '#' is replaced in order by the next replace entry: "Hit # for # damage" with
             // {"Bob","5"} splits into three parts and becomes "Hit Bob for 5 damage". Text
             // without '#' splits into one part and is returned unchanged.
             if (replace != null)
             {
                 string[] rep = re.Split('#');
                 if (rep.Length > 1)
                 {
                     re = string.Empty;
                     for (int i = 0; i < rep.Length - 1; i++)
                     {
                         re += rep[i] + replace[i];

                     }
                     re += rep[rep.Length - 1];
                 }
                 
             }

             return re;
         }
        public string GetText(string name, params string[] replace)
        {
            // An unknown name gives an empty string instead of going on to the id lookup.
            if (!keylist.ContainsKey(name))return string.Empty ;
            return GetText(keylist[name], replace);
        }

    }
}
