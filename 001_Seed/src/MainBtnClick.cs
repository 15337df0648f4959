/*
 * Swaps two panels in two tweened steps. ClickToShow does nothing while a MultiFightUI instance
 * exists and has not started. Otherwise it slides hideObj to hitPos with elastic easing, names
 * OnMoveBackComplete as the completion message, which slides showObj to showPos, and then flips
 * the MainCityFunc arrow's visibility.
 */
using UnityEngine;
public class MainBtnClick: MonoBehaviour
{
    public GameObject hideObj;
    public GameObject showObj;

    /// <summary>
    /// 1 MainCity  2 MultiFightUI
    /// </summary>
    public int uitype = 0;
    
    //待隐藏物体位置
    public Vector3 hitPos = Vector3.zero;
    //待隐藏物体时间
    public float hitTime = 1.0f;
    //待出现物体位置
    public Vector3 showPos = Vector3.zero;
    //待出现物体时间
    public float showTime = 1.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 立即显示
    /// </summary>
    public void ClickToShowAtonce() {
    }

    /// <summary>
    /// 点击显示
    /// </summary>
    public void ClickToShow() {
        if (MultiFightUI.Instance != null) {
            if (!MultiFightUI.Instance.start) {
                return;
            }
        }

        // iTween sends the completion message to hideObj, the tweened object.
        iTween.MoveTo(hideObj, iTween.Hash("position", hitPos, "time", hitTime, "islocal", true, "easetype", iTween.EaseType.easeInOutElastic, "oncomplete", "OnMoveBackComplete"));

        if (uitype == 1) {
            // uitype 1 also reports the click as a MainCityFunc_ClickToShow event.
            Seed.App.game.guiMgr.sendEvnet("MainCityFunc_ClickToShow", string.Empty);
        } else if (uitype == 2) {

        }

        if (MainCityFunc.Instance != null) {
            if (MainCityFunc.Instance.Arrow.activeSelf) {
                // The arrow stays active; its scale toggles between zero and one to hide or show
                // it on each click.
                if (MainCityFunc.Instance.Arrow.transform.localScale.x <= 0) {
                    MainCityFunc.Instance.Arrow.transform.localScale = Vector3.one;
                } else {
                    MainCityFunc.Instance.Arrow.transform.localScale = Vector3.zero;
                }
            }
        }
    }

    public void OnMoveBackComplete()
    {
        iTween.MoveTo(showObj, iTween.Hash("position", showPos, "time", showTime, "islocal", true, "easetype", iTween.EaseType.easeInOutElastic));

    }
}
