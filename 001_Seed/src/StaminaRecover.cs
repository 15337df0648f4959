/*
 * Defines a notification that fires when stamina would be full again. The delay comes from
 * configured limits and the player's current stamina. It registers only when scene state and user
 * data exist, stamina is below max, and the computed fire hour is not before 8:00.
 */
using Seed;
using Boomlagoon.JSON;
public class StaminaRecover : PushMsg
{
    public StaminaRecover() : base()
    {
    }
    public override string context()
    {
        return App.game.multiLangMgr.GetText(700377, null);
    }
    public int getRecoverSeconds()
    {
        int maxStamina = int.Parse(SysDef.GetConfig("profile_stamina_max"));
        int restoreTime = int.Parse(SysDef.GetConfig("profile_stamina_restore_time"));
        int restoreValue = int.Parse(SysDef.GetConfig("profile_stamina_restore_value"));
        if (App.game.localUserData.Stamina < maxStamina)
        {
            // Rounds the missing stamina up to whole restore ticks. For example, with max 100,
            // stamina 95 and value 2, the ratio is 2.5; adding 1 gives 3.5, which truncates to 3
            // ticks, multiplied by restoreTime.
            float recoverTimes = (maxStamina - App.game.localUserData.Stamina) * 1.0f / restoreValue;
            if (recoverTimes > (int)recoverTimes)
            {
                recoverTimes += 1;
            }
            int recovertime = ((int)recoverTimes) * restoreTime;

            return recovertime;
        }
        return 0;
    }

    public override int start()
    {
        // If scene state or user data is missing, the delay is zero and stamina is not read.
        if (App.game.sceneMgr.State == null || App.game.localUserData == null)
        {
            return 0;
        }
        return getRecoverSeconds();
    }

    public override bool needRigister()
    {
        if (App.game.sceneMgr.State == null || App.game.localUserData == null)
        {
            return false;
        }
        int hour = getPushTimeHour(getRecoverSeconds());
        // Blocks notifications that would fire between midnight and 8:00 local time.
        if (hour > 23 || hour < 8)
        {
            Debuger.Log("because push time is too later: " + hour);
            return false;
        }
        return App.game.localUserData.Stamina < int.Parse(SysDef.GetConfig("profile_stamina_max"));
    }

    /// <summary>
    /// Returns false only while scene state or user data is missing.
    /// </summary>
    public override bool needCancel()
    {
        if (App.game.sceneMgr.State == null || App.game.localUserData == null)
        {
            return false;
        }
        return true;
    }
}
