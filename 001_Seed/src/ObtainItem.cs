/*
 * Per-entry timer for ObtainTips pop-ups, driven through state: 1 counts time down until under 0.3
 * s and becomes 2; ObtainTips then sets 3 and starts a shrink; 3 counts down to zero and becomes
 * 4, which ObtainTips removes.
 */
using UnityEngine;

public class ObtainItem : MonoBehaviour {
    public GameObject Group1;
    public GameObject Group2;
    public GameObject Group3;
    public GameObject Group4;

    public GameObject itembgobj;

    public DynamicTexture icon;
    public DynamicTexture icon2;
    public UILabel desc;
    public UILabel desc2;
    public UILabel desc3;
    public UILabel desc4;


    public UISprite quality;
    public  float time = 0f;
    public int state = 0;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (state == 1 && time > 0)
        {
            time -= Time.deltaTime;
            // With the 2.3 s from AddItem, this leaves about 2 s on screen before the shrink.
            if (time < 0.3f)
            {
                state = 2;
            }
        }
        if(state == 3)
        {
            if (time > 0)
            {
                time -= Time.deltaTime;

            }
            else
            {
                state = 4;
            }
        }
    }
}
