/// <summary>
/// A counterpart chapter's state as CounterpartEnterFrame.getTitleState numbers it.
/// </summary>
public enum CounterpartState
{
    Lock,
    Fight,
    Reward,
    Over,
}
