namespace Seed
{
    /// <summary>
    /// The answer of SelectDialogFrame: 1 for the first choice, 2 for the second.
    /// </summary>
    delegate void SelectCallBack(int choice);
}
