using UnityEngine;
using Seed;
/// <summary>
/// Holds label references for the inspector. It has no behaviour of its own.
/// </summary>
public class ActivityInfo : MonoBehaviour
{
    public UILabel peoplecount;
    public UILabel count;
    public UILabel time;
    public UILabel value;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
