namespace Seed
{
    /// <summary>
    /// Codes of the map editor's data as the single-player simulation reads them.
    /// </summary>
    class MapEditorSettings
    {
        /// <summary>
        /// NPCPosition.npcType: what a slot of a group spawns (1 props, 2 barriers and 3 gates are
        /// not actors).
        /// </summary>
        public enum NpcTypeE
        {
            Monster = 0,
            Partner = 4,
        }

        /// <summary>
        /// NPCGroup.type (Monster: an ordinary group, not a repeating spawner) and s_pve_info.type
        /// (the legacy maps, which count drops).
        /// </summary>
        public enum TypeE
        {
            Monster = 0,
            LegacyGuard = 6,
            LegacyChallenge = 7,
        }

        /// <summary>
        /// s_npc_info.special_type: the monsters whose death adds legacy drops.
        /// </summary>
        public enum LegacyNpcTypeE
        {
            guard = 1,
            challenge = 2,
        }

        /// <summary>
        /// Careers, as LocalUserData.Career gives them.
        /// </summary>
        public enum CareerTpyeE
        {
            SwordsMan = PlayerCareer.LINGHOU,
            Mage = PlayerCareer.YAOHU,
            Hunter = PlayerCareer.YUTU,
            Knight = PlayerCareer.KUANGNIU,
        }

        /// <summary>
        /// s_menu_playersound ids of the voice lines after a won map, by the HP left; 13 is the one
        /// after a lost map.
        /// </summary>
        public enum MenuPlayerSoundTypeE
        {
            HpInferior30Persent = 10,
            Hp30To70Persent = 11,
            Hp70To100Persent = 12,
        }
    }
}
