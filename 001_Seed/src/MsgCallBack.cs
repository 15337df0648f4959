/// <summary>
/// The answer of a MsgBox: 1 for its first button, 0 for its second.
/// </summary>
public delegate void MsgCallBack(int choice);
