namespace Seed
{
    /// <summary>
    /// The screens a return to town opens afterwards: values of NpcSceneState.ShowOtherFrame.
    /// </summary>
    static class enOpenFrame
    {
        public const int SINGLEPVEMAP = 3;
    }
}
