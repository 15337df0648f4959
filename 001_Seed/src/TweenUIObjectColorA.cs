/*
 * Fades the alpha of every UISprite, UITexture and UILabel under this object toward a target.
 * SetInfo collects the widgets on its first call, sets their alpha to the start value, and sets
 * the duration and delay. Update then waits out the delay, moves each alpha toward toA, counts
 * time down, and calls the TweenEnd callback when time runs out. Later SetInfo calls reuse the
 * cached lists and do not reset alpha to the start value.
 */
using UnityEngine;
using System.Collections.Generic;

public class TweenUIObjectColorA : MonoBehaviour {
    private List<UISprite> sprList = new List<UISprite>();
    private List<UITexture> texList = new List<UITexture>();
    private List<UILabel> labList = new List<UILabel>();
    private float time;
    private float waitTime;
    private TweenEnd tweenEnd;
    private bool abateFlag;
    private float fromA;
    private float toA;

	void Update () {
        // A time of zero or less means idle, so nothing runs before SetInfo or after the fade
        // ends.
        if (time <= 0)
        {
            return;
        }
        // The delay is used up before any fading. The frame that takes it below zero still does
        // not fade.
        if (waitTime > 0) {
            waitTime -= Time.deltaTime;
            return;
        }
        for (int i = 0; i < sprList.Count; i++)
        {
            if (abateFlag)
            {
                // Each frame removes the remaining gap times dt divided by the remaining time,
                // which gives a straight-line fade. Example: alpha 1, toA 0, time 0.5, dt 0.1
                // removes 0.2, leaving 0.8. Next frame 0.8 × 0.1 / 0.4 removes 0.2 again.
                sprList[i].color -= new Color(0, 0, 0, (sprList[i].color.a - toA) * Time.deltaTime / time);
                // When dt is larger than the remaining time the step overshoots, so alpha is
                // clamped to toA.
                if (sprList[i].color.a < toA)
                {
                    sprList[i].color = new Color(sprList[i].color.r, sprList[i].color.g, sprList[i].color.b, toA);
                }
            }
            else {
                // This is the mirror of the fade-out step for a rising alpha, clamped at toA from
                // above.
                sprList[i].color += new Color(0, 0, 0, (toA - sprList[i].color.a) * Time.deltaTime / time);
                if (sprList[i].color.a > toA)
                {
                    sprList[i].color = new Color(sprList[i].color.r, sprList[i].color.g, sprList[i].color.b, toA);
                }
            }
        }
        for (int i = 0; i < texList.Count; i++)
        {
            if (abateFlag)
            {
                texList[i].color -= new Color(0, 0, 0, (texList[i].color.a - toA) * Time.deltaTime / time);
                if (texList[i].color.a < toA)
                {
                    texList[i].color = new Color(texList[i].color.r, texList[i].color.g, texList[i].color.b, toA);
                }
            }
            else
            {
                texList[i].color += new Color(0, 0, 0, (toA - texList[i].color.a) * Time.deltaTime / time);
                if (texList[i].color.a > toA)
                {
                    texList[i].color = new Color(texList[i].color.r, texList[i].color.g, texList[i].color.b, toA);
                }
            }
		   	}
        for (int i = 0; i < labList.Count; i++)
        {
            if (abateFlag)
            {
                labList[i].color -= new Color(0, 0, 0, (labList[i].color.a - toA) * Time.deltaTime / time);
                if (labList[i].color.a < toA)
                {
                    labList[i].color = new Color(labList[i].color.r, labList[i].color.g, labList[i].color.b, toA);
                }
            }
            else {
                labList[i].color += new Color(0, 0, 0, (toA - labList[i].color.a) * Time.deltaTime / time);
                if (labList[i].color.a > toA)
                {
                    labList[i].color = new Color(labList[i].color.r, labList[i].color.g, labList[i].color.b, toA);
                }
            }
        }
        // The countdown comes after the fade step. The callback fires on the frame time reaches
        // zero; after that Update returns at the top, so it fires once.
        time -= Time.deltaTime;
        if (time <= 0 && tweenEnd != null) {
            tweenEnd();
        }
	}

    public void SetInfo(float t, float wait, float fa, float ta,TweenEnd end = null)
    {
        time = t;
        waitTime = wait;
        tweenEnd = end;
        // Both alphas are clamped to 0 to 1, so 1.5 becomes 1.
        fa = Mathf.Clamp01(fa);
        ta = Mathf.Clamp01(ta);
        fromA = fa;
        toA = ta;
        // Equal values take the fade-in branch, where a zero gap leaves alpha unchanged.
        if (fromA > toA)
        {
            abateFlag = true;
        }
        else {
            abateFlag = false;
        }
        // Only an empty list triggers the search, so children added after the first call are never
        // faded.
        if (sprList.Count == 0)
        {
            UISprite[] sprs = gameObject.GetComponentsInChildren<UISprite>();
            for (int i = 0; i < sprs.Length; i++)
            {
                sprs[i].color = new Color(sprs[i].color.r, sprs[i].color.g, sprs[i].color.b, fa);
                sprList.Add(sprs[i]);
            }
        }
        if (texList.Count == 0)
        {
            UITexture[] texs = gameObject.GetComponentsInChildren<UITexture>();
            for (int i = 0; i < texs.Length; i++)
            {
                texs[i].color = new Color(texs[i].color.r, texs[i].color.g, texs[i].color.b, fa);
                texList.Add(texs[i]);
            }
        }
        if (labList.Count == 0)
        {
            UILabel[] labs = gameObject.GetComponentsInChildren<UILabel>();
            for (int i = 0; i < labs.Length; i++)
            {
                labs[i].color = new Color(labs[i].color.r, labs[i].color.g, labs[i].color.b, fa);
                labList.Add(labs[i]);
            }
        }
    }
}
