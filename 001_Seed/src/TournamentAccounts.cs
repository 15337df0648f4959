/*
 * Shows a tournament match result and reveals it step by step. SetInfo fills the icons and labels,
 * puts the lose seal on the loser's portrait, then starts a chain of steps: ShowTitle, MoveTitle,
 * ShowPlayer, ShowSeal, ShowLineInfo1, ShowLineInfo2, ShowCloseButton. Each step ends with a tween
 * on waitObj whose time sets the delay and whose oncomplete calls the next step by name on this
 * GameObject. Hidden parts are shown by setting localScale to one, not by activating them.
 * Instance holds whichever copy ran Awake last.
 */
using UnityEngine;

public class TournamentAccounts : MonoBehaviour {
    public static TournamentAccounts Instance;
    public GameObject titleObj;

    public Transform winTitleTra;
    public Transform loseTitleTra;
    public Transform loseSealTra;

    public Transform vsTra;

    public Transform selfTra;

    public UISprite selfIconSpr;
    public Transform enemyTra;
    public UISprite enemyIconSpr;
    public UILabel enemyNameLab;
    public UILabel enemyLvLab;
    public UILabel enemyServerLab;

    public Transform infoLineTra;

    public Transform infoLine1Tra;
    public UILabel getScoreLab;

    public Transform infoLine2Tra;
    public UILabel allScoreLab;

    public Transform infoLine3Tra;
    public UILabel selfRankLab;

    public Transform closeButtonTra;

    public GameObject waitObj;

    public UILabel selfName;
    public UILabel selfLevel;

    void Awake() {
        Instance = this;
    }

    public void SetInfo(bool isWin, string selfIcon, string enemyIcon, string enemyName, string enemyLv, string enemyServer,
        int score, int allScore, int rank,string selfname,string selfLv) {
        // The close button stays at zero scale until ShowCloseButton, the last step of the chain,
        // sets it back to one.
        closeButtonTra.localScale = Vector3.zero;

        if (isWin) {
            winTitleTra.localScale = Vector3.one;
            loseTitleTra.localScale = Vector3.zero;
            // Assigning Transform.parent keeps the world position, so localPosition is zeroed to
            // centre the seal on the loser. A win puts it on the enemy; a loss puts it on the
            // player.
            loseSealTra.parent = enemyTra;
            loseSealTra.localPosition = Vector3.zero;
        }
        else {
            winTitleTra.localScale = Vector3.zero;
            loseTitleTra.localScale = Vector3.one;
            loseSealTra.parent = selfTra;
            loseSealTra.localPosition = Vector3.zero;
        }

        selfIconSpr.spriteName = selfIcon;
        enemyIconSpr.spriteName = enemyIcon;
        enemyNameLab.text = enemyName;
        enemyLvLab.text = enemyLv;
        enemyServerLab.text = enemyServer;
        selfName.text = selfname;
        selfLevel.text = selfLv;
        getScoreLab.text = score.ToString();
        allScoreLab.text = allScore.ToString();
        selfRankLab.text = rank.ToString();


        ShowTitle();
    }

    void ShowTitle() {
        // The title starts centred at 5x and shrinks to 2x in 0.2 s. The steps' waitObj times add
        // up to 0.5 + 1 + 0.5 + 0.4 + 0.3 + 0.3 = 3.0 s before the close button appears.
        titleObj.transform.localPosition = Vector3.zero;
        titleObj.transform.localScale = new Vector3(5, 5, 1);
        iTween.ScaleTo(titleObj, iTween.Hash("scale", new Vector3(2, 2, 1), "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.easeInQuad));
        // iTween calls the oncomplete method by its string name on oncompletetarget. Renaming any
        // step method breaks the chain without a compile error.
        iTween.ScaleTo(waitObj, iTween.Hash("scale", Vector3.one, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "MoveTitle", "oncompletetarget", gameObject));
    }

    void MoveTitle() {
        iTween.ScaleTo(titleObj, iTween.Hash("scale", new Vector3(1, 1, 1), "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
        // The scale and the move run together for 0.5 s, so the title ends at full size, 165 local
        // units above centre.
        iTween.MoveTo(titleObj, iTween.Hash("position", new Vector3(0, 165, 0), "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
        iTween.ScaleTo(waitObj, iTween.Hash("scale", Vector3.one, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "ShowPlayer", "oncompletetarget", gameObject));

    }

    void ShowPlayer() {
        vsTra.localScale = Vector3.one;
        iTween.ScaleTo(waitObj, iTween.Hash("scale", Vector3.one, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "ShowSeal", "oncompletetarget", gameObject));
    }

    void ShowSeal() {
        // The seal starts at 5x and drops to normal size in 0.2 s, which reads as a stamp.
        loseSealTra.localScale = new Vector3(5, 5, 1);
        iTween.ScaleTo(loseSealTra.gameObject, iTween.Hash("scale", Vector3.one, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.easeInQuad));
        iTween.ScaleTo(waitObj, iTween.Hash("scale", Vector3.one, "islocal", true, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "ShowLineInfo1", "oncompletetarget", gameObject));
    }

    /// <summary>
    /// infoLine3Tra, the rank row, is scaled up together with the second row in ShowLineInfo2.
    /// </summary>
    void ShowLineInfo1() {
        // infoLineTra is the container for the rows, so it must be shown together with the first
        // row.
        infoLineTra.localScale = Vector3.one;
        infoLine1Tra.localScale = Vector3.one;

        iTween.ScaleTo(waitObj, iTween.Hash("scale", Vector3.one, "islocal", true, "time", 0.3f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "ShowLineInfo2", "oncompletetarget", gameObject));
    }

    void ShowLineInfo2() {
        infoLine2Tra.localScale = Vector3.one;
        infoLine3Tra.localScale = Vector3.one;
        iTween.ScaleTo(waitObj, iTween.Hash("scale", Vector3.one, "islocal", true, "time", 0.3f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "ShowCloseButton", "oncompletetarget", gameObject));
    }

    void ShowCloseButton() {
        // The chain ends here; nothing is scheduled after this step.
        closeButtonTra.localScale = Vector3.one;
    }

}
