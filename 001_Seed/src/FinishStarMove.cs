using UnityEngine;

/// <summary>
/// The star that flies across a guide dialog (from GuideDialogFrame's Star_Begin to Star_End).
/// </summary>
public class FinishStarMove : MonoBehaviour
{
}
