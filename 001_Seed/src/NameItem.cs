/*
 * Sets the name label and widens the background to label width × 260/178, minimum 100; a 178-wide
 * label gives 260.
 */
using UnityEngine;

public class NameItem : MonoBehaviour {

    public UILabel Name;
    public UISprite Bg;

    public string RoleName{
        get
        {
            return Name.text;
        }
        set
        {
            Name.text = value;
            Bg.width = (int)(Name.width*260*1.0f/178 );
            if( Bg.width < 100)
            {
                Bg.width = 100;
            }
        }
    }
}
