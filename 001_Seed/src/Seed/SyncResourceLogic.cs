/*
 * Fans out resource change notifications. Callers register SyncResource delegates, and each Sync
 * call logs the change, then invokes every registered delegate with the resource id, value, change
 * and source.
 */
namespace Seed
{
    using System;
    using System.Collections.Generic;

    public class SyncResourceLogic : LogicModel
    {
        private List<SyncResource> syncList = new List<SyncResource>();

        public SyncResourceLogic()
            : base("BattleActivity")
        {
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        public override void Shutdown()
        {
            base.Shutdown();
        }

        private static SyncResourceLogic instance = null;
        public static SyncResourceLogic Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SyncResourceLogic();
                }
                return instance;
            }
        }

        /// <summary>
        /// 注意:不要使用(+=)
        /// </summary>
        public void RegisterSync(SyncResource delegateFun)
        {
            // Delegate equality decides duplicates, so registering the same method on the same
            // target twice keeps one entry and one call per Sync.
            if (!syncList.Contains(delegateFun))
            {
                syncList.Add(delegateFun);
            }
        }

        public void UnregisterSync(SyncResource delegateFun)
        {
            // Removes only an entry equal to the passed delegate; unknown delegates are ignored.
            if (syncList.Contains(delegateFun))
            {
                syncList.Remove(delegateFun);
            }
        }

        public void Sync(int resource_id, long resource_value, int resource_change, int resource_from)
        {
            Debuger.Log("Sync : " + resource_id + " , " + resource_value + " , " + resource_change + " , " + resource_from);
            // Listeners run in registration order. The list is copied once, so a listener
            // registered during this call runs only from the next Sync on.
            SyncResource[] snapshot = syncList.ToArray();
            for (int i = 0, max = snapshot.Length; i < max; i++)
            {
                // A listener unregistered during this call still runs because the snapshot was
                // taken first. An exception from a listener ends the loop, so later listeners miss
                // this update.
                snapshot[i](resource_id, resource_value, resource_change, resource_from);
            }
        }
    }

}
