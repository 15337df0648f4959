/*
 * Plays a fixed intro chain that starts by itself in Start, with each step launched by the
 * previous tween's oncomplete on this object. The girl moves to y -600 over 3 seconds, then sjqTra
 * appears and moves to y 100 over 4.5 seconds. Next the girl and sjqTra are hidden while bgTra and
 * ssTra appear, and ssTra moves to y -500 over 3 seconds. Finally ssTra is hidden and zcTra is
 * shown. Each model's UpCount is set to zero just before it is shown.
 */
using UnityEngine;

public class JPTreasureEffect1 : MonoBehaviour {

    #region define parameter

    public Transform bgTra;
    public Transform girlTra;
    public Transform sjqTra;
    public Transform ssTra;
    public Transform zcTra;
    public GUIModel sjqModel;
    public GUIModel ssModel;
    public GUIModel zcModel;

    #endregion
    #region define property

    /// <summary>
    /// Set in Awake, so the latest awakened instance wins.
    /// </summary>
    public static JPTreasureEffect1 Instance = null;

    #endregion
    #region define function

    void Awake()
    {
        Instance = this;
    }

	void Start () {
        this.MoveGirl();
	}

    void Update () {
	
	}

    void MoveGirl()
    {
        iTween.MoveTo(this.girlTra.gameObject, iTween.Hash("position", new Vector3(0, -600f, 0f), "islocal", true, "time", 3f, "easetype", iTween.EaseType.linear, "oncompletetarget", this.gameObject, "oncomplete", "OnMoveGirlComplete"));
    }

    void OnMoveGirlComplete()
    {
        this.sjqModel.UpCount = 0;
        this.sjqTra.gameObject.SetActive(true);
        iTween.MoveTo(this.sjqTra.gameObject, iTween.Hash("position", new Vector3(0f, 100f, 0f), "islocal", true, "time", 4.5f, "oncompletetarget", this.gameObject, "oncomplete", "OnMoveShuiJingQiuComplete"));
    }

    void OnMoveShangShenComplete()
    {
        this.ssTra.gameObject.SetActive(false);
        this.zcModel.UpCount = 0;
        this.zcTra.gameObject.SetActive(true);
    }

    void OnMoveShuiJingQiuComplete()
    {
        this.girlTra.localScale = Vector3.zero;
        this.ssModel.UpCount = 0;
        this.ssTra.gameObject.SetActive(true);
        this.sjqTra.gameObject.SetActive(false);
        this.bgTra.localScale = Vector3.one;
        iTween.MoveTo(this.ssTra.gameObject, iTween.Hash("position", new Vector3(0, -500f, 0f), "islocal", true, "time", 3f, "oncompletetarget", this.gameObject, "oncomplete", "OnMoveShangShenComplete"));
    }
    #endregion
}
