/*
 * Pools inactive GameObject clones of one resource. A clone is recognised by the part of its name
 * before the first '#', matching the "name#count" form ResMgr gives clones. Pooled objects are
 * deactivated and moved under the main camera's parent, and fetching reactivates the most recently
 * pooled one.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    public class ObjectPool
    {

        private Stack<GameObject> objectStack = new Stack<GameObject>();
        private string keyName = string.Empty;

        public ObjectPool(string keyName)
        {
            this.keyName = keyName;
        }

        public string KeyName
        {
            get
            {
                return this.keyName;
            }
        }


        public bool AddToStack(GameObject ob)
        {
            // Objects whose name prefix differs from keyName are refused, so the caller can fall
            // back to destroying them.
            if (BelongThisPool(ob.name))
            {
                ob.transform.parent = App.game.sceneMgr.sceneCamera.MainCamera.transform.parent;
                ob.SetActive(false);
                objectStack.Push(ob);
                return true;
            }
            return false;
        }

        public GameObject FetchFromStack()
        {
            if (objectStack.Count > 0)
            {
                GameObject ob = objectStack.Pop();
                // A pooled object destroyed elsewhere compares equal to null under Unity's ==
                // overload. It is discarded and null is returned, even if older entries remain in
                // the stack.
                if (ob == null)
                {
                    return null;
                }
                else
                {
                    ob.SetActive(true);
                    return ob;
                }
            }
            
            return null;

        }

        public void Clear()
        {
            while (objectStack.Count > 0)
            {

                // Passing userPool false makes ResMgr.Destory destroy the object instead of
                // pooling it again.
                App.game.resMgr.Destory(objectStack.Pop(), false, true);

            }
        }

        private bool BelongThisPool(string keyName)
        {
            string[] mem = keyName.Split('#');
            if (mem[0] == this.keyName)
            {
                return true;
            }
            return false;

        }

    }
}
