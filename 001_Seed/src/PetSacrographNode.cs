/*
 * One node of the chain drawn by PetSacrograph. UpdatePosition places the node and aims and sizes
 * its lit and dark lines back toward the previous node. UpdateLineEffect is stepped once per frame
 * and walks effectState from EFFECT_NONE through line growth and a light burst to a short wait.
 */
using UnityEngine;

public class PetSacrographNode : MonoBehaviour
{
    public UISprite sptUnactiveIcon;
    public UISprite sptActiveIcon;
    public UISprite sptLight;
    public UISprite sptLine;
    public UISprite sptDarkLine;

    public int lineLength;
    public NGUIButtonEvent buttonEvent;

    public int effectState;
    public const int EFFECT_NONE = 0;
    public const int EFFECT_LINE = 1;
    public const int EFFECT_LIGHT = 2;
    public const int EFFECT_PARTICALE = 3;

    private float particlePlayTime;

    void Start()
    {
        // On a freshly cloned node this runs after UpdatePosition, so it rereads the line width
        // that UpdatePosition has already set for every node except the first.
        lineLength = sptLine.width;
        buttonEvent = GetComponent<NGUIButtonEvent>();
    }

    public bool UpdateLineEffect()
    {
        // Every path returns false except the final phase; the caller keeps calling each frame
        // until true.
        switch (effectState)
        {
            case PetSacrographNode.EFFECT_NONE:
                sptLine.transform.localScale = Vector3.one;
                sptLine.width = 0;
                effectState++;

                return false;
            case PetSacrographNode.EFFECT_LINE:
                // Grows the line by 500 units per second, truncated per frame. At 60 fps, 0.0167 *
                // 500 = 8.3 becomes 8, so a 200-unit line fills in 25 frames.
                sptLine.width += (int)(Time.deltaTime * 500);
                if (sptLine.width >= lineLength)
                {
                    sptLine.width = lineLength;
                    effectState++;
                    return false;
                }
                break;
            case PetSacrographNode.EFFECT_LIGHT:

                sptLight.transform.localScale = Vector3.zero;
                sptUnactiveIcon.transform.localScale = Vector3.zero;

                sptActiveIcon.transform.localScale = Vector3.one;

                // The effect is parented under the light sprite, offset -50 on z, and destroyed
                // after 1.6 seconds.
                GameObject lightEffect = Seed.App.game.resMgr.Instantiate("fx_ui_xingxingdianliang", false) as GameObject;
                if (null != lightEffect)
                {
                    lightEffect.transform.parent = sptLight.transform;
                    lightEffect.transform.localPosition = new Vector3(0, 0, -50.0f);
                    lightEffect.transform.localScale = Vector3.one;

                    ParticleSystem[] effectsSystems = lightEffect.GetComponentsInChildren<ParticleSystem>();
                    foreach (var item in effectsSystems)
                    {
                        item.renderer.material.SetColor("_TintColor", new Color(0, 86, 255));
                    }
                    lightEffect.GetComponent<GUIModel>().spriteDraw = sptActiveIcon;

                    GameObject.Destroy(lightEffect, 1.6f);
                }

                effectState++;
                return false;
            case PetSacrographNode.EFFECT_PARTICALE:
                // Returns true once 0.2 seconds have accumulated in this phase.
                particlePlayTime += Time.deltaTime;
                if (particlePlayTime >= 0.2f)
                {
                    return true;
                }
                break;
        }
        return false;
    }

    public void UpdatePosition(PetSacrograph.PetSacrographNodeInfo preInfo, PetSacrograph.PetSacrographNodeInfo info)
    {
        GetComponent<NGUIButtonEvent>().Tag = info.id.ToString();

        Vector2 pre = preInfo.position;
        Vector2 next = info.position;

        Vector3 pos = transform.localPosition;
        pos.x = next.x;
        pos.y = next.y;
        transform.localPosition = pos;

        pos = sptLine.transform.localPosition;
        // Both lines sit at the previous node's spot relative to this node; for example, previous
        // (0, 0) and this (100, 100) give (-100, -100).
        pos.x = pre.x - next.x;
        pos.y = pre.y - next.y;
        sptLine.transform.localPosition = pos;

        pos = sptDarkLine.transform.localPosition;
        pos.x = pre.x - next.x;
        pos.y = pre.y - next.y;
        sptDarkLine.transform.localPosition = pos;

        
        Vector3 angle = new Vector3();
        // When both positions match, 0/0 gives NaN and the method stops here with the lines
        // unrotated and unresized. A vertical pair gives infinity, whose arctangent is 90 degrees.
        float degree = (float)Mathf.Atan((next.y - pre.y) / (next.x - pre.x));

        if (float.IsNaN(degree))
        {
            return;
        }
        degree *= Mathf.Rad2Deg;
        // Atan only spans -90 to 90 degrees, so 180 is added when the previous node lies to the
        // right. For example, previous (100, 0) and this (0, 0) give atan(-0) = 0, plus 180.
        if (pre.x - next.x > 0)
        {
            degree += 180;
        }
        angle.z = degree;

        sptLine.transform.localEulerAngles = angle;
        sptDarkLine.transform.localEulerAngles = angle;

        // Distance between the nodes, truncated: the (0, 0) to (100, 100) example gives 141.
        float lenght = Mathf.Sqrt(Mathf.Pow(pre.y - next.y, 2) + Mathf.Pow(pre.x - next.x, 2));
        sptLine.width = (int)lenght;
        sptDarkLine.width = (int)lenght;
        lineLength = (int)lenght;
    }
}
