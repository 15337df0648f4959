using UnityEngine;

/// <summary>
/// One news line; the visit-back button's Tag holds the role id to visit.
/// </summary>
public class HomelandNews : MonoBehaviour
{
    //时间
    public UILabel timeContext;

    //内容
    public UILabel newsContext;

    //react
    public NGUIButtonEvent visitBack;

    #region
    /// <summary>
    /// set time context
    /// </summary>
    /// <param name="context"></param>
	public void setTimeContext(string context)
    {
		timeContext.text = context;
	}

    /// <summary>
    /// set news context
    /// </summary>
    /// <param name="context"></param>
	public void setNewsContext(string context)
    {
		newsContext.text = context;
	}

    /// <summary>
    /// set news id
    /// </summary>
    /// <param name="roleId"></param>
    public void setNewsId(long roleId)
    {
        visitBack.Tag = roleId.ToString();
    }

    /// <summary>
    /// set visitback show
    /// </summary>
    /// <param name="isshow"></param>
    public void setVisitBackShow(bool isshow)
    {
        // Hides the visit-back button for news that has no one to visit back.
        visitBack.gameObject.SetActive(isshow);
    }
    #endregion
}
