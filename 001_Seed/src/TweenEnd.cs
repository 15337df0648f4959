/// <summary>
/// Called by TweenUIObjectColorA once its fade is over.
/// </summary>
public delegate void TweenEnd();
