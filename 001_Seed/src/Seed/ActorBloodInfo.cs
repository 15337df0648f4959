using UnityEngine;

namespace Seed
{
    /// <summary>
    /// An actor followed by ActorBloodFrame: the actor's object, its id, its screen marker and the
    /// marker's offset above the actor.
    /// </summary>
    public class ActorBloodInfo
    {
        public GameObject parent;
        public long netId;
        public ActorBloodItem gameobject;
        public Vector3 offset;
    }
}
