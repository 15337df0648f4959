/*
 * Base class for the per-actor states run by StateMgr. The constructor resolves the PlayerObject
 * for the network id, so that object must already be registered. Update advances runTime for auto
 * states, calls the subclass DoUpdate, and then ticks an optional StateTimeEvent.
 */
namespace Seed
{
    class State
    {
        protected StateMgr stateMgr;
        public GameAction.ActionFinishHandler finishHandler;

        public string tag = string.Empty;
        public int stateType = StateType.manual;

        public float stateTime;
        public float runTime;
        protected float stateLoopTime = 600;
        private bool isTimeOut = false;

        /// <summary>
        /// Manual states never time out; auto states time out once runTime reaches stateTime, so a
        /// stateTime of 2 is reached after about two seconds of Update calls.
        /// </summary>
        public bool IsTimeOut
        {
            get
            {
                if (stateType == StateType.manual)
                {
                    isTimeOut = false;
                    return isTimeOut;
                }
                else
                {
                    if (runTime >= stateTime)
                    {
                        isTimeOut = true;
                        return isTimeOut;
                    }

                    isTimeOut = false;
                    return isTimeOut;
                }
            }
        }

        public long serverId;
        public int stateId;

        protected PlayerObject playerObject;
        protected AnimationController aniController;

        protected StateTimeEvent timeEvent;

        public State(long netId, int stateId, StateMgr mgr)
        {
            serverId = netId;
            this.stateId = stateId;
            stateMgr = mgr;
            playerObject = ObjectContainer.GetPlayerObject(netId);
            // Subclass constructors run after this one, so they can rely on playerObject being
            // set, as MoveState does for its CharacterController.
            aniController = playerObject.aniController;
        }

        public virtual void EnterState()
        {
        }

        public virtual void ContinueState()
        {

        }

        public void Update()
        {
            if (stateType == StateType.auto)
            {
                runTime += UnityEngine.Time.deltaTime;
            }
            DoUpdate();
            // timeEvent stays null unless a subclass assigns one.
            if (timeEvent != null)
            {
                timeEvent.Update();
            }
        }

        public virtual void DoUpdate()
        {
            
        }

        public virtual void LeaveState(bool isReset = true)
        {

        }

        public virtual void Init()
        {

        }

        public virtual void Release()
        {

        }
    }
}
