/*
 * Static factory that builds in-scene objects for players, monsters, NPCs, pets and sprites and
 * registers them in ObjectContainer by network id. Each Create method looks up a config row, has
 * ModelFact build the model, wraps it in a PlayerObject, assigns layers to the model's transforms
 * and adds it to the container. The matching Delete methods fetch the object by id, destroy it and
 * remove it. Players also get equipment meshes, a wing, a controller, a rigidbody, an animation
 * controller and effects. SetPet and SetSprite spawn a player's companions from its stored pet
 * info and copy HP and group onto them.
 */
using UnityEngine;

namespace Seed
{
    class ObjectFact
    {
        #region Player
        /// <summary>
        /// Builds an avatar from the equipment ids in data. A fashion chest switches to the fashion
        /// builder, which takes only the chest and weapon meshes. Career picks the base body and
        /// weapon type: 1 gives ch_pc_hou_base with 2, 2 gives ch_pc_hu_base with 1, 3 gives
        /// ch_pc_tu_base with 1, and 4 gives ch_pc_niu_base with 3. isAsync selects the async
        /// builders and skips adding the collider and audio source.
        /// </summary>
        public static void CreatePlayerObject(LocalUserData data, bool isAsync = false)
        {
            Model model = null;
            string headStr = string.Empty;
            string chestStr = string.Empty;
            string ringStr = string.Empty;
            string shoesStr = string.Empty;
            string weaponStr = string.Empty;

            // Every slot id must resolve to an s_item_info row, because mesh is read straight off
            // the result.
            headStr = s_item_info.GetDataById(data.head).mesh;
            chestStr = s_item_info.GetDataById(data.chest).mesh;
            ringStr = s_item_info.GetDataById(data.ring).mesh;
            shoesStr = s_item_info.GetDataById(data.shoes).mesh;
            weaponStr = s_item_info.GetDataById(data.weapon).mesh;
            // The value -1 means no fashion item; any other id replaces the normal weapon mesh.
            if (data.fashionWeapon != -1)
                weaponStr = s_item_info.GetDataById(data.fashionWeapon).mesh;
            if (data.fashionChest != -1)
            {
                chestStr = s_item_info.GetDataById(data.fashionChest).mesh;
                if (data.Career == 1)
                {
                    if (isAsync)
                    {
                        model = ModelFact.CreateFashionAvatarModelAsync("ch_pc_hou_base", chestStr, weaponStr, 2);
                    }
                    else
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", chestStr, weaponStr, 2);
                    }
                        
                }
                else if (data.Career == 2)
                {
                    if (isAsync)
                    {
                        model = ModelFact.CreateFashionAvatarModelAsync("ch_pc_hu_base", chestStr, weaponStr, 1);
                    }
                    else
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", chestStr, weaponStr, 1);
                    }
                        
                }
                else if (data.Career == 4)
                {
                    if (isAsync)
                    {
                        model = ModelFact.CreateFashionAvatarModelAsync("ch_pc_niu_base", chestStr, weaponStr, 3);
                    }
                    else
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", chestStr, weaponStr, 3);
                    }
                        
                }
                else if (data.Career == 3)
                {
                    if (isAsync)
                    {
                        model = ModelFact.CreateFashionAvatarModelAsync("ch_pc_tu_base", chestStr, weaponStr, 1);
                    }
                    else
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", chestStr, weaponStr, 1);
                    }
                        
                }
            }
            else
            {
                if (data.Career == 1)
                {
                    if (isAsync)
                    {
                        model = ModelFact.CreateAvatarModelAsync("ch_pc_hou_base", headStr, chestStr, ringStr, shoesStr,
                        weaponStr, 2);
                    }
                    else
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_hou_base", headStr, chestStr, ringStr, shoesStr,
                        weaponStr, 2);
                    }
                        
                }
                else if (data.Career == 2)
                {
                    if (isAsync)
                    {
                        model = ModelFact.CreateAvatarModelAsync("ch_pc_hu_base", headStr, chestStr, ringStr, shoesStr,
                        weaponStr, 1);
                    }
                    else
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_hu_base", headStr, chestStr, ringStr, shoesStr,
                        weaponStr, 1);
                    }
                        
                }
                else if (data.Career == 4)
                {
                    if (isAsync)
                    {
                        model = ModelFact.CreateAvatarModelAsync("ch_pc_niu_base", headStr, chestStr, ringStr, shoesStr,
                        weaponStr, 3);
                    }
                    else
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_niu_base", headStr, chestStr, ringStr, shoesStr,
                        weaponStr, 3);
                    }
                        
                }
                else if (data.Career == 3)
                {
                    if (isAsync)
                    {
                        model = ModelFact.CreateAvatarModelAsync("ch_pc_tu_base", headStr, chestStr, ringStr, shoesStr,
                        weaponStr, 1);
                    }
                    else
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_tu_base", headStr, chestStr, ringStr, shoesStr,
                        weaponStr, 1);
                    }
                        
                }
            }

            // The hard cast requires the built model to be an AvatarModel.
            AvatarModel avatarModel = (AvatarModel)model;

            // All slot names are stored on the model even on the fashion path, where head, ring
            // and shoes were not passed to the builder.
            avatarModel.head = headStr;
            avatarModel.chest = chestStr;
            avatarModel.hand = ringStr;
            avatarModel.feet = shoesStr;
            avatarModel.weapon = weaponStr;
            avatarModel.serverId = data.UserID;
            // Repeats the career mapping used above, so the model records its base body and weapon
            // type.
            if (data.Career == 1)
            {
                avatarModel.basebody = "ch_pc_hou_base";
                avatarModel.weaponType = 2;
            }
            else if (data.Career == 2)
            {
                avatarModel.basebody = "ch_pc_hu_base";
                avatarModel.weaponType = 1;
            }
            else if (data.Career == 4)
            {
                avatarModel.basebody = "ch_pc_niu_base";
                avatarModel.weaponType = 3;
            }
            else if (data.Career == 3)
            {
                avatarModel.basebody = "ch_pc_tu_base";
                avatarModel.weaponType = 1;
            }

            //战神翼
            s_wing_info.s_wing_info_data wingInfo = s_wing_info.GetDataById(data.wingLv);
            // A wing is attached only when wingLv has a row, and career is recorded on the model
            // only in that case.
            if (wingInfo != null)
            {
                avatarModel.wingName = wingInfo.model_id;
                avatarModel.career = data.Career;
                ModelFact.CreateWing(wingInfo.model_id, avatarModel, data.Career);
            }

            //把模型对象的Layer设置为Player
            Transform[] allT = model.baseModel.GetComponentsInChildren<Transform>();
            // Every active transform goes to the Player layer first, and the weapon parents are
            // then moved to Weapon. Reversing the two steps would put the weapons back on Player.
            foreach (Transform t in allT)
            {
                t.gameObject.layer = LayerMask.NameToLayer("Player");
            }

            //把武器的Layer设置为Weapon
            AvatarModel avatar = model as AvatarModel;
            // Only the parent object of each weapon is relabelled; the weapon model's own children
            // stay on Player.
            if (avatar.RightWeaponModel != null)
            {
                avatar.RightWeaponModel.transform.parent.gameObject.layer = LayerMask.NameToLayer("Weapon");
            }
            if (avatar.LeftWeaponModel != null)
            {
                avatar.LeftWeaponModel.transform.parent.gameObject.layer = LayerMask.NameToLayer("Weapon");
            }

            //加上角色控制器以及碰撞器
            CharacterController cc = model.baseModel.AddComponent<CharacterController>();
            // The capsule is 2 units tall with radius 0.5 and is centred 1 unit up, so its base
            // sits at the model origin. A 90 degree slope limit lets it walk up any slope.
            cc.slopeLimit = 90f;
            cc.radius = 0.5f;
            cc.height = 2f;
            cc.center = new Vector3(0, 1, 0);


            // The rigidbody is kinematic with gravity off, so physics never moves it, yet it still
            // takes part in collision detection.
            Rigidbody rigidbody = model.baseModel.AddComponent<Rigidbody>();
            rigidbody.useGravity = false;
            rigidbody.isKinematic = true;

            //加上动画控制器
            AnimationController aniController = model.baseModel.AddComponent<AnimationController>();

            // Career 1 gets an attack speed of 1.5; other careers keep the controller's default.
            if (data.Career == 1)
            {
                aniController.attackSpeed = 1.5f;
            }


            //创建PlayerObject对象
            PlayerObject player = new PlayerObject(data.UserID, 0, 1, model);

            //加载玩家影子
            if (data.UserID != App.game.localUserData.UserID)
            {
                // Only players other than the local user get effect 10001, parented under them,
                // raised 0.2, turned 180 degrees and scaled to 0.8.
                player.shadowObject = App.game.sceneMgr.effectManager.CreateEffect(10001, Vector3.zero, player, true);
                player.shadowObject.gameObject.transform.parent = player.GameObjectTransform;
                player.shadowObject.gameObject.transform.localPosition = new Vector3(0f, 0.2f, 0f);
                player.shadowObject.gameObject.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
                player.shadowObject.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }

            //将player对象添加到ObjectContainer中保存
            ObjectContainer.AddPlayerObject(data.UserID, player);

            //添加玩家碰撞器(用于移动寻路等)
            if (!isAsync)
            {
                // The collider and audio source are set up only on the sync path. Checking
                // GetComponent first avoids adding a second copy when the model already has one.
                PlayerObjectCollider collider = model.baseModel.GetComponent<PlayerObjectCollider>();
                if (collider == null)
                {
                    collider = model.baseModel.AddComponent<PlayerObjectCollider>();
                }
                collider.owner = player;

                //添加音频
                AudioSource source = model.baseModel.GetComponent<AudioSource>();
                if (source == null)
                {
                    source = model.baseModel.AddComponent<AudioSource>();
                }
                player.audioSource = source;
            }
            // Weapon effects load only without a fashion weapon, and role effects only without a
            // fashion chest; the role call also passes whether this is the local user.
            if (data.fashionWeapon == -1)
            {
                //加载武器特效
                ModelFact.CreateWeaponEffect(data.weapon, player.model, false);
            }
            if (data.fashionChest == -1)
            {
                //加载角色特效
                ModelFact.CreateRoleEffect(data.necklace, data.head, data.weapon, data.chest, data.ring, data.shoes,
                    data.Career, player.model, false, App.game.localUserData.IsLocalUser(player.actorData.serverId));
            }
        }

        /// <summary>
        /// Expects netId to be registered. The player's pets and follow sprite are deleted first,
        /// if they are still in the container, and then the player itself.
        /// </summary>
        public static void DeletePlayerObject(long netId)
        {
            PlayerObject player = ObjectContainer.GetPlayerObject(netId);
            foreach (PetInfo pet in player.actorData.petInfo.Values)
            {
                if (ObjectContainer.GetPlayerObject(pet.PetServerId) != null)
                    ObjectFact.DeletePetObject(pet.PetServerId);
            }
            if (player.actorData.followSprite != null && ObjectContainer.GetPlayerObject(player.actorData.followSprite.PetServerId) != null)
                ObjectFact.DeletePetObject(player.actorData.followSprite.PetServerId);
            player.Destroy();
            ObjectContainer.RemovePlayerObject(netId);
        }
        #endregion

        #region Monster
        /// <summary>
        /// Returns null and logs an error when npcid has no s_npc_info row. The model must already
        /// carry a PlayerObjectCollider, whose owner becomes the new object; a CharacterController
        /// is adjusted only if present, and the AudioSource is taken as found.
        /// </summary>
        public static PlayerObject CreateMonsters(long netid, int npcid)
        {
            s_npc_info.s_npc_info_data npcData = s_npc_info.GetDataById(npcid);
            if (npcData == null)
            {
                Debuger.LogError("gonna to create a doesnt exist npc : " + npcid);
                return null;
            }

            Model model = ModelFact.CreateSingleModel(npcData.model);
            CharacterController cc = model.baseModel.GetComponent<CharacterController>();
            if (cc != null)
                cc.slopeLimit = 90f;

            AudioSource source = model.baseModel.GetComponent<AudioSource>();
            PlayerObjectCollider collider = model.baseModel.GetComponent<PlayerObjectCollider>();
            // Monsters, pets and sprites are built with the value 2 in this slot, players with 1
            // and NPCs with 3.
            PlayerObject monster = new PlayerObject(netid, npcid, 2, model);
            collider.owner = monster;
            monster.audioSource = source;

            // Inactive children are included here. Any transform with a BoxCollider goes to the
            // Weapon layer and the rest to Monster.
            Transform[] allT = model.baseModel.GetComponentsInChildren<Transform>(true);
            foreach (Transform t in allT)
            {
                if (t.GetComponent<BoxCollider>() != null)
                    t.gameObject.layer = LayerMask.NameToLayer("Weapon");
                else
                    t.gameObject.layer = LayerMask.NameToLayer("Monster");
            }
            ObjectContainer.AddPlayerObject(netid, monster);
            return monster;
        }

        public static void DeleteMonsterObject(long netId)
        {
            // Expects netId to be registered; the object is destroyed before it is removed from
            // the container.
            PlayerObject monster = ObjectContainer.GetPlayerObject(netId);
            monster.Destroy();

            ObjectContainer.RemovePlayerObject(netId);
        }
        #endregion

        #region NPC
        public static PlayerObject CreateNpc(int npcid)
        {
            // Picks the lowest id not yet in playerObjects, counting up from 0; with 0, 1 and 3
            // taken, the NPC gets id 2.
            long netid = 0;
            while (true)
            {
                if (ObjectContainer.playerObjects.ContainsKey(netid))
                {
                    netid++;
                }
                else
                {
                    break;
                }
            }
            return CreateNpc(netid, npcid);
        }

        /// <summary>
        /// Returns null when npcid has no row or the model has no base object. Unlike a player's,
        /// the animation controller is read from the model rather than added, and an AudioSource is
        /// added only when missing.
        /// </summary>
        public static PlayerObject CreateNpc(long netid, int npcid)
        {
            s_npc_info.s_npc_info_data npcData = s_npc_info.GetDataById(npcid);
            if (npcData == null)
            {
                return null;
            }
            string resId = npcData.model;
            Model model = ModelFact.CreateSingleModel(resId);
            if (model.baseModel == null)
            {
                return null;
            }

            //获取动画控制器
            AnimationController aniController = model.baseModel.GetComponent<AnimationController>();

            //加上AudioSource组件
            AudioSource source = model.baseModel.GetComponent<AudioSource>();
            if (source == null)
            {
                source = model.baseModel.AddComponent<AudioSource>();
            }

            //创建PlayerObject对象
            PlayerObject npc = new PlayerObject(netid, npcid, 3, model);

            // clientId holds the npc config id, as the id passed in may be an auto-picked one.
            npc.actorData.clientId = npcid;
            npc.aniController = aniController;
            npc.audioSource = source;

            //把NPC的layire设置为NPC
            Transform[] allT = model.baseModel.GetComponentsInChildren<Transform>();
            // Only active transforms are returned by this call, and they all go to the NPC layer.
            foreach (Transform t in allT)
            {
                t.gameObject.layer = LayerMask.NameToLayer("NPC");
            }

            //将npc对象添加到ObjectContainer中保存
            ObjectContainer.AddPlayerObject(netid, npc);

            return npc;
        }

        public static void DeleteNpcObject(long netId)
        {
            PlayerObject npc = ObjectContainer.GetPlayerObject(netId);
            npc.Destroy();

            ObjectContainer.RemovePlayerObject(netId);
        }
        #endregion

        #region Pet
        /// <summary>
        /// In an NpcSceneState scene only the player's follow pet is spawned. Elsewhere,
        /// petServerId -1 spawns every pet in petInfo, and any other id spawns that pet only if the
        /// player owns it. Each spawned pet copies HP, max HP and the player's group, and
        /// player.Pet is set to its id, so after several pets it holds the last one.
        /// </summary>
        public static void SetPet(long netId, long petServerId = -1)
        {
            PlayerObject player = ObjectContainer.GetPlayerObject(netId);
            if (player != null)
            {
                if (App.game.sceneMgr.State is NpcSceneState)
                {
                    PetInfo currentPet = player.actorData.followPet;
                    if (currentPet != null)
                    {
                        PlayerObject pet = CreatePet(currentPet.PetServerId, currentPet.PetId);
                        if (pet != null)
                        {
                            pet.actorData.HP = currentPet.PetHp;
                            pet.actorData.HPMAX = currentPet.PetHpMax;
                            pet.actorData.Group = player.actorData.Group;
                            player.Pet = currentPet.PetServerId;
                        }
                    }
                }
                else
                {
                    if (petServerId == -1)
                    {
                        foreach (PetInfo pi in player.actorData.petInfo.Values)
                        {
                            PlayerObject pet = CreatePet(pi.PetServerId, pi.PetId);
                            if (pet != null)
                            {
                                pet.actorData.HP = pi.PetHp;
                                pet.actorData.HPMAX = pi.PetHpMax;
                                pet.actorData.Group = player.actorData.Group;
                                player.Pet = pi.PetServerId;
                            }
                        }
                    }
                    else
                    {
                        if (player.actorData.petInfo.ContainsKey(petServerId))
                        {
                            PetInfo p = player.actorData.petInfo[petServerId];
                            PlayerObject pet = CreatePet(p.PetServerId, p.PetId);
                            if (pet != null)
                            {
                                pet.actorData.HP = p.PetHp;
                                pet.actorData.HPMAX = p.PetHpMax;
                                pet.actorData.Group = player.actorData.Group;
                                player.Pet = p.PetServerId;
                            }
                        }
                    }
                }
                
            }
        }
        #endregion

        #region Sprite
        /// <summary>
        /// Spawns the follow sprite only in an NpcSceneState scene; in any other scene this does
        /// nothing.
        /// </summary>
        public static void SetSprite(long netId)
        {
            PlayerObject player = ObjectContainer.GetPlayerObject(netId);
            if (player != null)
            {
                if (App.game.sceneMgr.State is NpcSceneState)
                {
                    PetInfo currentPet = player.actorData.followSprite;
                    if (currentPet != null)
                    {
                        PlayerObject pet = CreateSprite(currentPet.PetServerId, currentPet.PetId);
                        if (pet != null)
                        {
                            pet.actorData.HP = currentPet.PetHp;
                            pet.actorData.HPMAX = currentPet.PetHpMax;
                            pet.actorData.Group = player.actorData.Group;
                            player.Spirit = currentPet.PetServerId;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns null and logs an error when tempid has no s_jingling_info row. The model must
        /// carry a PlayerObjectCollider, whose owner becomes the sprite.
        /// </summary>
        public static PlayerObject CreateSprite(long netid, int tempid)
        {
            s_jingling_info.s_jingling_info_data npcData = s_jingling_info.GetDataById(tempid);
            if (npcData == null)
            {
                Debuger.LogError("gonna to create a doesnt exist sprite : " + tempid);
                return null;
            }

            Model model = ModelFact.CreateSingleModel(npcData.model);
            PlayerObjectCollider collider = model.baseModel.GetComponent<PlayerObjectCollider>();
            AudioSource source = model.baseModel.GetComponent<AudioSource>();
            PlayerObject sprite = new PlayerObject(netid, tempid, 2, model);
            collider.owner = sprite;
            sprite.audioSource = source;

            //把模型对象的Layer设置为Player
            Transform[] allT = model.baseModel.GetComponentsInChildren<Transform>();
            foreach (Transform t in allT)
            {
                t.gameObject.layer = LayerMask.NameToLayer("Player");
            }

            //加载精灵特效
            string[] effect1 = npcData.effect1.Split(',');
            for (int i = 0; i < effect1.Length; i++)
            {
                App.game.sceneMgr.effectManager.CreateEffect(int.Parse(effect1[i]), Vector3.one, sprite, false);
            }
            ObjectContainer.AddPlayerObject(netid, sprite);
            return sprite;
        }
        #endregion

        #region Pet
        /// <summary>
        /// Built like a monster but from s_pet_info_info: any NavMeshAgent radius is reduced to
        /// 0.1, and all active transforms go to the Player layer.
        /// </summary>
        public static PlayerObject CreatePet(long netid, int npcid)
        {
            s_pet_info_info.s_pet_info_info_data npcData = s_pet_info_info.GetDataById(npcid);
            if (npcData == null)
            {
                Debuger.LogError("gonna to create a doesnt exist npc : " + npcid);
                return null;
            }

            Model model = ModelFact.CreateSingleModel(npcData.model);
            PlayerObjectCollider collider = model.baseModel.GetComponent<PlayerObjectCollider>();
            NavMeshAgent agent = model.baseModel.GetComponent<NavMeshAgent>();
            if (agent != null)
            {
                agent.radius = 0.1f;
            }
            AudioSource source = model.baseModel.GetComponent<AudioSource>();
            PlayerObject monster = new PlayerObject(netid, npcid, 2, model);
            collider.owner = monster;
            monster.audioSource = source;

            //把模型对象的Layer设置为Player
            Transform[] allT = model.baseModel.GetComponentsInChildren<Transform>();
            foreach (Transform t in allT)
            {
                t.gameObject.layer = LayerMask.NameToLayer("Player");
            }
            ObjectContainer.AddPlayerObject(netid, monster);
            return monster;
        }

        public static void DeletePetObject(long netId)
        {
            // Expects netId to be registered; the pet is destroyed before it is removed from the
            // container.
            PlayerObject pet = ObjectContainer.GetPlayerObject(netId);
            pet.Destroy();

            ObjectContainer.RemovePlayerObject(netId);
        }
        #endregion
    }
}
