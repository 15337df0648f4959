/*
 * Animates a press hint by swapping two textures. The first shows for state1time seconds and the
 * second for state2time, repeating.
 */
using UnityEngine;

public class PressButton : MonoBehaviour
{
    public DynamicTexture icon;
    int state = 0;
    public float state1time = 1f;
    public float state2time = 3f;
	// Use this for initialization
    void Awake()
    {
        state = 1;
        icon.SetTexture("guide_press_01");
    }

    void Start()
    {
	
    }
	
	// Update is called once per frame
    void Update()
    {
        if(state == 1)
        {
            if (state1time > 0)
                state1time -= Time.deltaTime;
            else
            {
                state = 2;
                // The timers reset to a fixed 1 and 3 seconds, so inspector values apply only to
                // the first cycle.
                state1time = 1f;
                icon.SetTexture("guide_press_02");
            }
        }

        // This is not an else: on the switching frame this block also runs and starts its
        // countdown.
        if (state == 2)
        {
            if (state2time > 0)
                state2time -= Time.deltaTime;
            else
            {
                state = 1;
                state2time = 3f;
                icon.SetTexture("guide_press_01");
            }
        }
    }
}
