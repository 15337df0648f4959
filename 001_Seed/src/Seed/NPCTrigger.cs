/*
 * Declares plain data classes, with public fields and no logic, that describe scene triggers, NPC
 * spawn positions, NPC groups and pass objects. NPCGroup holds its NPCPosition entries in npcs and
 * player net ids in playerObjects, while NPCTrigger and PassInfo can refer to live GameObjects
 * through target and objects. None of the lists is created here, so each stays null until it is
 * assigned.
 */
using System.Collections.Generic;
using UnityEngine;
using Seed;

namespace Seed {
    public class NPCTrigger {
        public int id;
        public int type;
        public float x, y, z;
        public float rotationX, rotationY, rotationZ;
        public float sizeX, sizeY;
        public float radius;
        public bool isCliff;
        public GameObject target;
        public List<int> triggerGroup;
    }

    public class NPCPosition {
        public int positionId;
        public long netId;
        public int battlegroup;
        public Vector3 postion;
        public int npc;
        public int npcType;
        public Quaternion rotation;
        public List<int> npcId;
        public List<int> npcRate;
        public List<int> hateGroup;
        public List<int> hateVal;
        public bool deadRoam;
        public int hp;
        public bool lockRotation;
    }
 
    public class NPCGroup {
        public int id;
        public int condition;
        public int conditionId;
        public float conditionTimeout;
        public int loop;
        public int finish;
        public int cameraRoamIdex;
        public List<NPCPosition> npcs;
        public List<long> playerObjects;
        public int state;
        public int type;
    }

    public class PassInfo {
        public int id;
        public List<GameObject> objects;
    }

}
