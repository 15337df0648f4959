namespace EquipmentCommon
{
    /// <summary>
    /// Item quality as the quality column gives it; the values are those of equip.Quality.
    /// </summary>
    public enum EquipQuality_E
    {
        normal = (int)equip.Quality.WHITE,
        green = (int)equip.Quality.GREEN,
        blue = (int)equip.Quality.BLUE,
        purple = (int)equip.Quality.PURPLE,
        orange = (int)equip.Quality.ORANGE,
        yellow = (int)equip.Quality.GOLD,
    }
}
