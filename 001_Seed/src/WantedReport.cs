using UnityEngine;

/// <summary>
/// The result of a wanted fight: the player's card and, after a climb, the rival's. Play swaps
/// the two cards; the report can be left (bClicked) showTime seconds after the last change.
/// </summary>
public class WantedReport : MonoBehaviour
{
    public static WantedReport Instance = null;

    public UILabel label1;
    public UILabel label2;
    public WantedReportItem item1;
    public WantedReportItem item2;
    public Vector3 vPos;
    public bool bClicked = false;
    public float showTime = 1;

    private float time = -1;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (time < 0)
        {
            return;
        }
        time -= Time.deltaTime;
        bClicked = time < 0;
    }

    public void OnStart()
    {
        bClicked = false;
        time = showTime;
    }

    /// <summary>
    /// The climb: the player takes the rival's place.
    /// </summary>
    public void Play()
    {
        Vector3 pos = item1.transform.localPosition;
        item1.transform.localPosition = item2.transform.localPosition;
        item2.transform.localPosition = pos;
        time = showTime;
    }
}
