/*
 * Gates startup on the terms agreement, which is stored in PlayerPrefs under "isAgreeProtocal".
 * WaitFlow releases once the flag is true. The flag is set directly when the stored value is
 * nonzero. Otherwise ProtocolCallback sets it after the ProtocolFrame dialog reports agreement,
 * and also saves the choice.
 */
using UnityEngine;

namespace Seed
{
    // 服务条款流程控制类
    class ProtocolFlow : SeedFlow
    {
        private bool isAgreeProtocal = false;

        public ProtocolFlow()
        {
        }

        public override void EnterFlow()
        {
            Debuger.Log("------------->EnterFlow : ProtocolFlow");
			
			// 先强制用户条款同意
			PlayerPrefs.SetInt("isAgreeProtocal", 1);
			
            isAgreeProtocal = true;
            int isProtocolAgreed = PlayerPrefs.GetInt("isAgreeProtocal");
            // The key was set to 1 just above, so this read returns 1 and the else branch runs.
            if (isProtocolAgreed == 0)
            {
                Debuger.Log("-------------> : isAgreeProtocal false");
                isAgreeProtocal = false;
                ProtocolFrame.Register();
                ProtocolFrame.Instance.ProtocolCallBack = ProtocolCallback;
            }
            else
            {
                Debuger.Log("-------------> : isAgreeProtocal true");
                isAgreeProtocal = true;
            }
        }

        public override bool WaitFlow()
        {
            return isAgreeProtocal;
        }

        public void ProtocolCallback()
        {
            PlayerPrefs.SetInt("isAgreeProtocal", 1);
            isAgreeProtocal = true;
        }
    }
}
