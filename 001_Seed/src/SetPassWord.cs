/*
 * Holds the password dialog's widgets behind a static Instance. Callers fill the account id, date
 * and final password labels, and toggle the set and show panels by activating or deactivating
 * their objects.
 */
using UnityEngine;

public class SetPassWord : MonoBehaviour {

	public UIInput passWord1;

	public UIInput passWord2;

	public UILabel accountID;

	public UILabel accountDate;

	public UILabel finalWord;

	public GameObject setObj;

	public GameObject showObj;

	public UILabel passWordShow1;

	public UILabel passWordShow2;

	public static SetPassWord Instance = null;

	private void Awake () {
		SetPassWord.Instance = this;
	}

	public void setAccountID (string id) {
		this.accountID.text = id;
	}

	public void setAccountDate (string date) {
		this.accountDate.text = date;
	}

	public void setFinalWord (string password) {
		this.finalWord.text = password;
	}

	public void showSetPassWordObj (bool show) {
		this.setObj.SetActive(show);
	}

	public void showShowPassWordObj (bool show) {
		this.showObj.SetActive(show);
	}

	public void setFirstSet (bool isFirst) {
		// Both prompt labels get the same localized text, using one text id for a first-time set
		// and another id otherwise.
		string word = !isFirst ? Seed.App.game.multiLangMgr.GetText(21000048) : Seed.App.game.multiLangMgr.GetText(21000044);
		this.passWordShow1.text=word;
		this.passWordShow2.text=word;
	}
	
}
