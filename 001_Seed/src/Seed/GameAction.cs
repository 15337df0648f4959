/*
 * Defines the action objects passed to PlayerObject.SetGameAction and a registry that dispatches
 * them by numeric id. Each action subclass writes its own id in its constructor, using the values
 * named in GAME_ACTION_ID, and may carry a finish callback and a tag. GameActionMgr maps each id
 * to one handler and calls it at once when an action is added.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Constructors below write these ids as literals: move 1, stop-move 2, pre-attack 3, attack 4,
    /// attack-back 5, hurt 6, hurt-continue 7, hurt-stop 8, dead 9, navigation 10, falling 11, stop
    /// 12, faint 13. A bare GameAction keeps 0.
    /// </summary>
    public class GAME_ACTION_ID
    {
        public const int GA_NONE = 0;

        public const int GA_MOVE = 1;

        public const int GA_STOP_MOVE = 2;

        public const int GA_PRE_ATTACK = 3;

        public const int GA_ATTACK = 4;

        public const int GA_ATTACKBACK = 5;

        public const int GA_HURT = 6;

        public const int GA_HURT_CONTINUE = 7;

        public const int GA_HURT_STOP = 8;

        public const int GA_DEAD = 9;

        public const int GA_NAVIGATION = 10;

        public const int GA_FALLING = 11;

        public const int GA_STOP = 12;

        public const int GA_FAINT = 13;
    }

    public class GameAction
    {
        public int id;

        /// <summary>
        /// Has the (userId, tag) signature of ActorAction's finish methods. It is null when no step
        /// is chained after the action.
        /// </summary>
        public GameAction.ActionFinishHandler finishHandler;

        /// <summary>
        /// ActorAction sets this to "run", "breath", "dead" or an attack-back animation name.
        /// </summary>
        public string tag;

        public GameAction(GameAction.ActionFinishHandler handler = null)
        {
            this.finishHandler = handler;
        }

        public delegate void ActionFinishHandler(long UserId, string tag);
    }

    internal class GameMoveAction : GameAction
    {
        public bool isMoveToTarget;

        public Vector3 moveDir;

        public GameMoveAction(Vector3 dir, bool isTarget, GameAction.ActionFinishHandler handler = null) : base(handler)
        {
            this.id = 1;
            this.isMoveToTarget = isTarget;
            this.moveDir = dir;
        }
    }

    internal class GameAttackAction : GameAction
    {
        public bool isAniLoop;

        public int attackActionType;

        public int attackLockType;

        public bool isUseBoxCollision;

        public int skillId;

        public long targetId;

        /// <summary>
        /// This constructor sets the action type, the loop flag and the box-collision flag, but
        /// leaves attackLockType at 0.
        /// </summary>
        public GameAttackAction(int skillIdParm, int type, long targetIdParm, bool aniLoop, GameAction.ActionFinishHandler handler, bool isCollision) : base(handler)
        {
            this.id = 4;
            this.skillId = skillIdParm;
            this.attackActionType = type;
            this.targetId = targetIdParm;
            this.isAniLoop = aniLoop;
            this.isUseBoxCollision = isCollision;
        }

        /// <summary>
        /// A given target id means assign-target lock mode (2).
        /// </summary>
        public GameAttackAction(int _skillId, long _targetId, GameAction.ActionFinishHandler handler) : base(handler)
        {
            this.id = 4;
            this.skillId = _skillId;
            this.targetId = _targetId;
            this.attackLockType = 2;
        }

        /// <summary>
        /// No target id means select-target lock mode (1).
        /// </summary>
        public GameAttackAction(int _skillId, GameAction.ActionFinishHandler handler) : base(handler)
        {
            this.id = 4;
            this.skillId = _skillId;
            this.attackLockType = 1;
        }

        /// <summary>
        /// Holds the same values as Seed.AttackLockType.
        /// </summary>
        public class AttackLockType
        {
            public const int selectTarget = 1;

            public const int assignTarget = 2;
        }
    }

    internal class GameAttackBackAction : GameAction
    {
        public GameAttackBackAction(GameAction.ActionFinishHandler handler = null) : base(handler)
        {
            this.id = 5;
        }
    }

    internal class GameDeadAction : GameAction
    {
        public GameDeadAction(GameAction.ActionFinishHandler handler = null) : base(handler)
        {
            this.id = 9;
        }
    }

    internal class GameFallingAction : GameAction
    {
        public GameFallingAction(GameAction.ActionFinishHandler handler = null) : base(handler)
        {
            this.id = 11;
        }
    }

    internal class GameFaintAction : GameAction
    {
        public GameFaintAction(GameAction.ActionFinishHandler handler = null) : base(handler)
        {
            this.id = 13;
        }
    }

    internal class GameHurtAction : GameAction
    {
        public GameHurtAction(GameAction.ActionFinishHandler handler = null) : base(handler)
        {
            this.id = 6;
        }
    }

    internal class GameHurtContinue : GameAction
    {
        public GameHurtContinue(GameAction.ActionFinishHandler handler = null) : base(handler)
        {
            this.id = 7;
        }
    }

    internal class GameHurtStop : GameAction
    {
        public GameHurtStop(GameAction.ActionFinishHandler handler = null) : base(handler)
        {
            this.id = 8;
        }
    }

    public class GameActionMgr
    {
        public List<GameAction> actions;

        private Dictionary<int, GameActionMgr.GameActionHandler> actionHandlerDic;

        public GameActionMgr()
        {
            this.actions = new List<GameAction>();
            this.actionHandlerDic = new Dictionary<int, GameActionMgr.GameActionHandler>();
        }

        /// <summary>
        /// Dispatches synchronously to the handler registered for action.id. For an id with no
        /// handler, the Dictionary indexer throws KeyNotFoundException.
        /// </summary>
        public void AddGameAction(GameAction action)
        {
            this.actionHandlerDic[action.id](action);
        }

        /// <summary>
        /// The first registration for an id wins; a later one for the same id is logged and
        /// dropped.
        /// </summary>
        public void RegisterActionHandler(int id, GameActionMgr.GameActionHandler hander)
        {
            if (this.actionHandlerDic.ContainsKey(id))
            {
                Debuger.LogError("Game action handler already register!");
            }
            else
            {
                this.actionHandlerDic.Add(id, hander);
            }
        }

        public void Execute()
        {
        }

        public delegate void GameActionHandler(GameAction action);
    }

    internal class GameNavigationAction : GameAction
    {
        public GameNavigationAction(GameAction.ActionFinishHandler handler = null) : base(handler)
        {
            this.id = 10;
        }
    }

    internal class GamePreAttackAction : GameAction
    {
        public int skillId;

        public long targetId;

        public int attackLockType;

        /// <summary>
        /// With a target id the pre-attack uses lock mode 2, and without one (next constructor)
        /// lock mode 1, matching GameAttackAction.
        /// </summary>
        public GamePreAttackAction(int _skillId, long _targetId, GameAction.ActionFinishHandler handler = null) : base(handler)
        {
            this.id = 3;
            this.skillId = _skillId;
            this.targetId = _targetId;
            this.attackLockType = 2;
        }

        public GamePreAttackAction(int _skillId, GameAction.ActionFinishHandler handler = null) : base(handler)
        {
            this.id = 3;
            this.skillId = _skillId;
            this.attackLockType = 1;
        }
    }

    internal class GameStopAction : GameAction
    {
        public GameStopAction(GameAction.ActionFinishHandler handler = null) : base(handler)
        {
            this.id = 12;
        }
    }

    internal class GameStopMoveAction : GameAction
    {
        /// <summary>
        /// Starts as true for both constructors.
        /// </summary>
        public bool loopAni = true;

        public Vector3 stopPos;

        public Quaternion stopRotation;

        /// <summary>
        /// Leaves stopPos and stopRotation at their default values. ControlAllMonstersImmediately
        /// uses this form to stop the local player.
        /// </summary>
        public GameStopMoveAction(GameAction.ActionFinishHandler handler = null) : base(handler)
        {
            this.id = 2;
        }

        /// <summary>
        /// ActorAction.StopMove uses this form with the actor's current pose.
        /// </summary>
        public GameStopMoveAction(Vector3 pos, Quaternion rota, GameAction.ActionFinishHandler handler = null) : base(handler)
        {
            this.id = 2;
            this.stopPos = pos;
            this.stopRotation = rota;
        }
    }
}
