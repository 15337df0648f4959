/// <summary>
/// Called by NGUIOption after it steps left or right.
/// </summary>
public delegate void Move(NGUIOption option);
