namespace Seed
{
    /// <summary>
    /// Career ids. The comments give each career's name.
    /// </summary>
    class PlayerCareer
    {
        public const int LINGHOU = 1;//灵狐
        public const int YAOHU = 2;//妖狐
        public const int YUTU = 3;//玉兔
        public const int KUANGNIU = 4;//狂牛
    }
}
