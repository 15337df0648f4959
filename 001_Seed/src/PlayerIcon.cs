/*
 * Switches a two-part experience bar between two sprite sets and shifts the right half's position
 * to match.
 */
using UnityEngine;

public class PlayerIcon : MonoBehaviour
{
    public UISprite frontleft;
    public UISprite frontright;

    public void SetExpColor(bool isyellow)
    {
        if (isyellow)
        {
            frontleft.spriteName = "pclevel";
            frontright.spriteName = "pclevel1";

            //frontright
            frontright.transform.localPosition = new Vector3(-4f, -0.5f, 0f);
            // The negative x scale mirrors the right sprite horizontally; both branches use the
            // same scale.
            frontright.transform.localScale = new Vector3(-30.00001f, 57.99988f, 1f);
        }
        else {
            frontleft.spriteName = "headexp";
            frontright.spriteName = "headexp1";

            //frontright
            frontright.transform.localPosition = new Vector3(-4.599874f, -0.6001081f, 0f);
            frontright.transform.localScale = new Vector3(-30.00001f, 57.99988f, 1f);
        }
    }
}
