/*
 * Drives one tower floor widget. The State setter shows or hides the head and lock markers by
 * scaling them. SetFootStep recolours the footsteps built by its SamsaraFloorFunction and the
 * floor's own step sprite, and moves the shared character onto lit steps. A click sends the
 * floor's Id through the GUI manager's event. LineTrans.Init must have run before SetFootStep
 * indexes Footsteps.
 */
using UnityEngine;

public class SamsaraFloorItem : MonoBehaviour
{

    public int Id;
    public UILabel[] Name;
    public SamsaraFloorFunction LineTrans;
    public DynamicTexture Icon;
    public UISprite Step;
    public Transform Lock; 
    public Transform Head;

    //状态 0：未到达  1：停留-已结束   2：未踩点
    public int State{
        
        // The property is write-only. A value other than 0, 1 or 2 leaves both markers unchanged.
        set
        {
           switch(value)
           {
               case 0:
                    Head.localScale = new Vector3(1,1,1);
                    Lock.localScale = new Vector3(1, 1, 1);
                    break;
               case 1:
                    Head.localScale = new Vector3(1, 1, 1);
                    Lock.localScale = Vector3.zero;
                    break;
               case 2:
                    Head.localScale = Vector3.zero;
                    Lock.localScale = Vector3.zero;
                    break;
          }
        }
    }

    

    /// <summary>
    /// Indexes 0 to 8 map to Footsteps in reverse, so index 0 is Footsteps[8], the clone farthest
    /// from the first marker. Index 9 is the Step sprite, and higher indexes are ignored. When not
    /// dark, each lit step takes the character in turn, so it ends on the last one: begin 0, end 3
    /// leaves it on Footsteps[5].
    /// </summary>
    public void SetFootStep(int begin,int end,bool isdark = false)
    {
        for (int i = begin; i <= end; i++)
        {
            if(i < 9)
            {
                if (isdark)
                {
                    LineTrans.Footsteps[8 - i].spriteName = "lhzt_step02";
                }
                else
                {
                    LineTrans.Footsteps[8 - i].spriteName = "lhzt_step01";
                    SamsaraTower.Instance.Character.parent = LineTrans.Footsteps[8 - i].transform;
                    SamsaraTower.Instance.Character.localPosition = new Vector3(0, 50, 0);
                }
                
            }
            else if(i == 9)
            {
                if (isdark)
                {
                    Step.spriteName = "lhzt_floor02";
                }
                else
                {
                    Step.spriteName = "lhzt_floor01";
                    SamsaraTower.Instance.Character.parent = Step.transform;
                    SamsaraTower.Instance.Character.localPosition = new Vector3(0,50,0);
                }
            }
        }
    }

    void OnClick()
    {
        Seed.App.game.guiMgr.sendEvnet("SamasaraTower_ClickFloor", Id.ToString());
    }
	
}
