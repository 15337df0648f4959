using UnityEngine;

/// <summary>
/// The account dialog; isLogin, set before it opens, picks the login or the register page.
/// </summary>
public class LoginAndRegisterDialog : MonoBehaviour
{
    public static LoginAndRegisterDialog Instance = null;
    public static bool isLogin = true;

    public GameObject loginPage;
    public GameObject registerPage;
    public UIInput Login_Name;
    public UIInput Login_Password;
    public UIInput Register_Name;
    public UIInput Register_Password1;
    public UIInput Register_Password2;
    public UILabel currentAccount;

    void Awake()
    {
        Instance = this;
        loginPage.SetActive(isLogin);
        registerPage.SetActive(!isLogin);
    }

    public void SetCurrentAccount(string account)
    {
        currentAccount.text = account;
    }
}
