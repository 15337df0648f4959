using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Seed.Tests
{
    /// <summary>
    /// The start on an Android phone: the player's package (its StreamingAssets and Resources) installed in a
    /// folder of its own, whose cdnurl.txt names the CDN's app config on the servers' stand-in, and the native
    /// SDK's stand-in as the game's activity.
    /// </summary>
    public sealed class PhoneTests : IDisposable
    {
        readonly string install = Path.Combine(Path.GetTempPath(), "seed-phone-" + Guid.NewGuid().ToString("N"));

        void StartPhone(string account, params string[] gms)
        {
            int webPort = Play.FreePort();
            GameServer.Start("127.0.0.1", webPort, Play.FreePort(), gms);
            foreach (string file in Directory.GetFiles(AppContext.BaseDirectory, "*", SearchOption.AllDirectories))
            {
                string part = Path.GetRelativePath(AppContext.BaseDirectory, file);
                if (part.StartsWith("StreamingAssets") || part.StartsWith("Resources"))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(install, part)));
                    File.Copy(file, Path.Combine(install, part));
                }
            }
            File.WriteAllText(Path.Combine(install, "StreamingAssets", "cdnurl.txt"), "http://127.0.0.1:" + webPort + "/appconfig?version=1.0.0\n");
            global::Player.Android(account);
            global::Player.Start(install);
        }

        // Splash, the CDN's config and the download of chunk 1 (asked for in the message box), the package moved
        // to the data folder, the SDK's init and its Google sign-in, whose token the platform login takes: the
        // server list, a new role and the city, whose menu holds the platform key (the SDK shows its user center):
        // on the google channel it opens the Google events. In the background the game's local notifications are
        // with the native side, and coming back takes them away.
        [Fact]
        public void TheSdkStartReachesTheCityThroughTheNativeStandIn()
        {
            StartPhone("droid" + Environment.TickCount % 1000000);
            Assert.True(Play.RunUntil(() => MsgBox.Instance != null && MsgBox.Instance.gameObject.activeSelf));
            Assert.Contains("bytes of resources to download over Wi-Fi", Play.Do("show MsgBox_Text"));
            Play.Do("click MsgBox_Button1");

            Assert.True(Play.RunUntil(() => Play.Shown("LoginPlatformSelect")));
            string index = File.ReadAllText(Path.Combine(install, "android", "local_res_index.txt"));
            Assert.Contains("res_idx.pfb_idx:", index);
            Assert.Equal(File.ReadAllText(Path.Combine(install, "StreamingAssets", "res_idx.pfb_idx")), File.ReadAllText(Path.Combine(install, "android", "res_idx.pfb_idx")));
            Assert.Equal(EnterCity(), App.game.localUserData.Nickname);
            Assert.False(string.IsNullOrEmpty(PlatformDefine.deviceToken));
            Play.Do("click Menu_platform");
            Assert.True(Play.Shown("GoogleActivity"));
            Play.Do("click GoogleActivity_Close");
            Assert.False(Play.Shown("GoogleActivity"));
            string background = Play.Do("background 0");
            // Which of the others are held depends on the hour (StaminaRecover, the clock reminders); the comeback one always is.
            Assert.Matches("in the background 0s, notifications held: [^;]*UserBack3Day", background);
            Assert.EndsWith("back, notifications held: ", background);
        }

        // From the platform choice to the city with the Google sign-in and a new role; returns the role's name.
        string EnterCity()
        {
            Play.Do("click LoginPlatformSelect_Google");
            Assert.True(Play.RunUntil(() => Play.Shown("DynamicAnnouncement")));
            string name = "Droid" + Environment.TickCount % 100000;
            Play.Do("click DynamicAnnouncement_Close");
            Play.Do("click LoginMain_GameStart");
            Assert.True(Play.RunUntil(() => Play.Shown("CreateCharacter")));
            Play.Do("click CreateCharacter_Tap1");
            Play.Do("type NickName " + name);
            Play.Do("click CreateCharacter_Create");
            Assert.True(Play.RunUntil(() => Play.Shown("ChangeCharacter")));
            Play.Do("click ChangeCharacter_GameStart");
            Assert.True(Play.RunUntil(() => Play.Shown("MainCityFunc")));
            return name;
        }

        void LevelTo20()
        {
            Play.Do("press GM");
            Play.Do("type input role level 20");
            Play.Do("click CommonInput_Ensure");
            Assert.True(Play.RunUntil(() => Play.Shown("LevelUp")));
            Play.Do("click levelup_close");
        }

        // The sub-package (chunk 2), not on a fresh install, is offered with its reward once the role is level 20 (a GM's
        // role level 20, its promotion screen closed); the download fetches its files and the reward comes by mail, the
        // mail button lit; level 20 again offers nothing. A new install offers it again, and the second claim is refused.
        [Fact]
        public void TheSubPackageIsOfferedAtLevel20AndDownloadedOnce()
        {
            string account = "droid" + Environment.TickCount % 1000000;
            StartPhone(account, "google:" + account);
            Assert.True(Play.RunUntil(() => MsgBox.Instance != null && MsgBox.Instance.gameObject.activeSelf));
            Play.Do("click MsgBox_Button1");
            Assert.True(Play.RunUntil(() => Play.Shown("LoginPlatformSelect")));
            EnterCity();
            string index = Path.Combine(install, "android", "local_res_index.txt");
            Assert.DoesNotContain("monster_wolf.prefab:", File.ReadAllText(index));

            LevelTo20();
            Assert.True(Play.RunUntil(() => Play.Shown("PackageDownLoad")));
            string offer = Play.Do("show PackageDownLoad");
            Assert.Contains("item(Clone)/count: 1000", offer);
            Assert.Contains("item(Clone)/count: 2", offer);
            Play.Do("click PackageDownLoad_DownLoad");
            Assert.True(Play.RunUntil(() => App.game.assetManager.IsChunkDownLoadOver(2)));
            Assert.Contains("monster_wolf.prefab:", File.ReadAllText(index));
            Assert.Equal(Vector3.one, GameObject.Find("Menu_mail").GetComponent<MainArea1Item>().Hint.localScale);
            long coin = App.game.localUserData.Coin;
            int elixirs = BagMgr.Instance.GetItemNumById(4001);
            Play.Do("click Menu_mail");
            Assert.True(Play.RunUntil(() => Play.Do("show Mail").Contains("Download reward")));
            Play.Do("click mailRow(Clone)");
            Assert.True(Play.RunUntil(() => Play.Do("show MailContent").Contains("page_0/item_0/count: 1000")));
            Assert.Contains("page_0/item_1/count: 2", Play.Do("show MailContent"));
            Play.Do("click MailContent_Get");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Coin == coin + 1000 && BagMgr.Instance.GetItemNumById(4001) == elixirs + 2));
            Play.Do("click MailContent_Cancel");
            Play.Do("click Mail_Close");

            LevelTo20();
            Play.Do("wait 2");
            Assert.False(Play.Shown("PackageDownLoad"));

            Play.Stop();
            global::Player.Start(install);
            Assert.True(Play.RunUntil(() => MsgBox.Instance != null && MsgBox.Instance.gameObject.activeSelf));
            Play.Do("click MsgBox_Button1");
            Assert.True(Play.RunUntil(() => Play.Shown("LoginPlatformSelect")));
            Play.Do("click LoginPlatformSelect_Google");
            Assert.True(Play.RunUntil(() => Play.Shown("DynamicAnnouncement")));
            Play.Do("click DynamicAnnouncement_Close");
            Play.Do("click LoginMain_GameStart");
            Assert.True(Play.RunUntil(() => Play.Shown("ChangeCharacter")));
            Play.Do("click ChangeCharacter_GameStart");
            Assert.True(Play.RunUntil(() => Play.Shown("PackageDownLoad")));
            Play.Do("click PackageDownLoad_DownLoad");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("The download reward was already received")));
        }

        // A phone without a Google account: the SDK answers LOGINFAILED and the game shows its failure dialog. A token
        // the sign-in service never gave is refused by the platform login: after the game's retries, the dialog and its
        // tip. The dialog's start asks the SDK again, and the guest sign-in offered then leads to the server list.
        [Fact]
        public void ARefusedPlatformLoginEndsInTheGamesFailurePath()
        {
            StartPhone(null);
            Assert.True(Play.RunUntil(() => MsgBox.Instance != null && MsgBox.Instance.gameObject.activeSelf));
            Play.Do("click MsgBox_Button1");
            Assert.True(Play.RunUntil(() => Play.Shown("LoginPlatformSelect")));

            Play.Do("click LoginPlatformSelect_Google");
            Assert.True(Play.RunUntil(() => Play.Shown("JapanLoginDialog")));
            Assert.Contains("versionLab: Version 1.0.0.1", Play.Do("show JapanLoginDialog"));

            PlayerLoop.SendMessage("platform", "OnPlatformCallBack", "{\"fun\":\"LOGIN\",\"sessionid\":\"forged\",\"platform\":\"google\"}");
            Assert.True(Play.RunUntil(() => global::Player.Command("show ObtainTips").Contains("Could not sign in with the platform")));
            Assert.True(Play.Shown("JapanLoginDialog"));
            Assert.DoesNotContain("serverNameLab: Local", Play.Do("show LoginMainUI"));

            Play.Do("click JapanLoginDialog_start");
            Assert.True(Play.RunUntil(() => Play.Shown("LoginPlatformSelect")));
            Play.Do("click LoginPlatformSelect_Guest");
            Assert.True(Play.RunUntil(() => Play.Shown("DynamicAnnouncement")));
            Assert.Contains("serverNameLab: Local", Play.Do("show LoginMainUI"));
        }

        public void Dispose()
        {
            Play.Stop();
            Application.platform = RuntimePlatform.LinuxPlayer;
            PlatformDefine.show_usercenter = false;
            Directory.Delete(install, true);
        }
    }
}
