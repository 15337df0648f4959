namespace Seed
{
    /// <summary>
    /// Tab indices of RechargeTapFrame.InterChargeToRecharge; 0 is the top-up tab.
    /// </summary>
    class TapIndex
    {
        public const int DECLARATION_INDEX = 0;
    }
}
