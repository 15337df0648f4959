/*
 * Groups of integer constants that act as codes for effect collision, destruction, hook placement
 * and rotation, plus EffectParm, which bundles the settings for creating one effect.
 */
using UnityEngine;

namespace Seed
{
    class EffectCollisionType
    {
        public const int NONE = 0;
        public const int BOX = 1;
    }

    class EffectDestroyType
    {
        public const int AUTO = 1;
        public const int MANUAL = 2;
    }

    /// <summary>
    /// The values run from 0 to 6 and are compared as plain ints, so each one must stay distinct.
    /// </summary>
    class EffectHookType
    {
        public const int ASSIGNPOS = 0;
        public const int HOOKPOS = 1;
        public const int DEFINEPOS = 2;
        public const int HOOKFOLLOW = 3;
        public const int DEFINEFOLLOW = 4;
        public const int FACEPOS = 5;
        public const int FLOLLOW_NOT_ROTATION = 6;
    }

    class EffectRotationType
    {
        public const int NOT_ROTATION = 0;
        public const int ROTATION = 1;
    }

    /// <summary>
    /// Unless the caller sets them, destruction is automatic, the positions are zero and forward is
    /// the identity rotation.
    /// </summary>
    class EffectParm
    {
        public int skillId = 0;
        public bool isTrigger = false;
        public GameObject owner = null;

        public Vector3 targetPos = Vector3.zero;
        public Vector3 initPos = Vector3.zero;
        public Vector3 localPos = Vector3.zero;
        public string resName;
        public Quaternion forward = Quaternion.identity;

        public bool isHookEffect = false;
        public bool isModifyDir = false;
        public int destroyType = EffectDestroyType.AUTO;



    }
}
