/*
 * Shows PressDownTex on target's UISprite while pressed and, on release, the sprite name recorded
 * in Start. SetNormalTex changes which sprite release restores without altering the one shown now;
 * target must carry a UISprite.
 */
using UnityEngine;
using Seed;

public class NGUIButtonTex : MonoBehaviour {
    public Transform target;

    public string PressDownTex;
    
    private string normalTex;
	// Use this for initialization
	void Start () {
        if (target != null)
        {
            normalTex = target.GetComponent<UISprite>().spriteName;
        }
        
	}

    private void OnPress(bool isDown)
    { 
        if(isDown)
        {
            if (target != null)
            { 
                target.GetComponent<UISprite>().spriteName = PressDownTex;
            }
        }
        else
        {
            if (target != null)
            { 
                target.GetComponent<UISprite>().spriteName = normalTex;
            }
        }
    }

    public void SetNormalTex( string tex )
    {
        normalTex = tex;
    }
}
