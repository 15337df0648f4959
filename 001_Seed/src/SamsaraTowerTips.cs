using UnityEngine;

/// <summary>
/// Tip panel reachable through a static instance; its three labels are filled by other code.
/// </summary>
public class SamsaraTowerTips : MonoBehaviour
{
    public static SamsaraTowerTips Instance;
    public UILabel desc1;
    public UILabel desc2;
    public UILabel desc3;


    // Use this for initialization
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
    }
}
