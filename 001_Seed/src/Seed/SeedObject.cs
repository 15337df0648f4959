/*
 * Base class for scene characters, wrapping a GameObject. The constructor fills ActorData from the
 * network id, npc id and object type. It also fetches the animation, character and navigation
 * components and creates the state and action managers. Each Update runs queued game actions, then
 * the state manager, then AI, but only when aiMgr has been assigned, which nothing here does.
 * SetGameAction is the entry for queuing actions and filters them on the battle-settlement frame
 * and lockState. The transform properties read and write the wrapped object's transform directly.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// 场景角色基类
    /// </summary>
    public class SeedObject
    {
        public ActorData actorData;
        public StateMgr stateMgr;
        public AIMgr aiMgr;
        public GameActionMgr gameActionMgr;
        public bool lockState;
        protected GameObject gameObject;
        public AnimationController aniController;
        public CharacterController chaController;
        public SkillController skillController;
        public AudioSource audioSource;
        public NavMeshAgent navMeshAgent;

        /// <summary>
        /// AnimationController and CharacterController are used right after lookup, so the
        /// GameObject must carry both. navMeshAgent may be null until SetNavigation runs.
        /// </summary>
        public SeedObject(long _netId, int _npcId, int _objectType, GameObject go)
        {
            actorData = new ActorData();
            actorData.serverId = _netId;
            actorData.clientId = _npcId;
            actorData.objectType = _objectType;
            gameObject = go;
            aniController = go.GetComponent<AnimationController>();
            aniController.ownerId = _netId;
            chaController = go.GetComponent<CharacterController>();
            chaController.enabled = true;
            navMeshAgent = go.GetComponent<NavMeshAgent>();
            stateMgr = new StateMgr(actorData.serverId, _objectType, this);
            gameActionMgr = new GameActionMgr();
            s_npc_info.s_npc_info_data npcInfo = s_npc_info.GetDataById(_npcId);
            // npcType keeps its default when the npc table has no row for this id.
            if (npcInfo != null)
                actorData.npcType = npcInfo.type;
        }

        public Vector3 Position
        {
            get { return gameObject.transform.position; }
            set { gameObject.transform.position = value; }
        }

        public Vector3 EulerAngles
        {
            get { return gameObject.transform.eulerAngles; }
            set { gameObject.transform.eulerAngles = value; }
        }

        public Quaternion Rotation
        {
            get { return gameObject.transform.rotation; }
            set { gameObject.transform.rotation = value; }
        }

        public Vector3 Forward
        {
            get { return gameObject.transform.forward; }
            set { gameObject.transform.forward = value; }
        }

        public Vector3 LocalScale
        {
            get { return gameObject.transform.localScale; }
            set { gameObject.transform.localScale = value; }
        }

        public Transform GameObjectTransform
        {
            get { return gameObject.transform; }
        }

        public int GameObjectId
        {
            // Unity instance id of the wrapped object, distinct for each live object in a session.
            get { return gameObject.GetInstanceID(); }
        }

        public string GameObjectName
        {
            get { return gameObject.name; }
        }

        public GameObject GameObjectEntity
        {
            get { return gameObject; }
        }

        /// <summary>
        /// 设置寻路组件
        /// </summary>
        public void SetNavigation()
        {
            // Reuses an existing agent or adds one, then overwrites its settings.
            if (gameObject.GetComponent<NavMeshAgent>() != null)
                navMeshAgent = gameObject.GetComponent<NavMeshAgent>();
            else
                navMeshAgent = gameObject.AddComponent<NavMeshAgent>();

            navMeshAgent.baseOffset = 0f;
            // Only objectType 1 gets the smaller radius; other types keep the agent's default.
            if (actorData.objectType == 1)
                navMeshAgent.radius = 0.2f;
            navMeshAgent.acceleration = 100f;
            // In degrees per second, this value makes turning effectively immediate.
            navMeshAgent.angularSpeed = 120000f;
            navMeshAgent.speed = 5f;
            navMeshAgent.enabled = true;
        }

        public virtual void Update()
        {
            // Queued actions run before the state manager updates in the same frame.
            gameActionMgr.Execute();
            stateMgr.Update();
            if (aiMgr != null)
                aiMgr.Update();
        }

        public virtual void FixedUpdate()
        {
        }

        public void SetGameAction(GameAction gameAction)
        {
            // While a BattleAccountsFrame instance exists, every action is dropped, GameHurtStop
            // included.
            if (BattleAccountsFrame.Instance != null)
                return;
            // A locked object accepts only GameHurtStop actions.
            if (lockState && !(gameAction is GameHurtStop))
                return;
            gameActionMgr.AddGameAction(gameAction);
        }
    }
}
