/*
 * Floor button that passes drags on to its scroll controller and puts its floor number in both its
 * label and the button's Tag.
 */
using UnityEngine;

public class SamsaraTowerFloorItem : MonoBehaviour {
    
    public UILabel FloorLab;
    public NGUIButtonEvent Button;
    public ScrollViewController Controller;
    

    public void OnDrag(Vector2 delta)
    {
        Controller.OnDrag(delta);
    }

    public void SetFloorLab(int number)
    {
        FloorLab.text = number.ToString();
        Button.Tag = number.ToString();
    }
}
