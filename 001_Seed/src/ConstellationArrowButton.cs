/*
 * Forwards arrow clicks. The left arrow requests the previous page (MoveToRightInit) and the right
 * arrow the next one (MoveToLeftInit).
 */
using UnityEngine;

public class ConstellationArrowButton : MonoBehaviour {


    public bool leftButton;


    
    void OnClick()
    {
        if (leftButton)
        {
            Constellation.Instance.MoveToRightInit();
        }
        else
        {
            Constellation.Instance.MoveToLeftInit();
        }
    }
}
