/*
 * Sends the login request on entry, then holds the flow until code outside this class sets the
 * static isLogin flag to true.
 */
using UnityEngine;

namespace Seed
{
    class LoginGameServerFlow : SeedFlow
    {
        public static bool isLogin = false;

        public LoginGameServerFlow()
        {
        }

        public override void EnterFlow()
        {
            Debuger.Log("------------->EnterFlow : LoginGameServerFlow");
            isLogin = false;
            Debuger.Log("LoginGameServerFlow");
            MsgAccount.SendLogin();
        }

        public override bool WaitFlow()
        {
            return isLogin;
        }
    }
}
