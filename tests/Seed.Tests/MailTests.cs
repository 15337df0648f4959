using UnityEngine;
using Xunit;

namespace Seed.Tests
{
    public class MailTests : IClassFixture<City>
    {
        // The mailbox lists two mails; the gift's two stones go to the bag once (taking again finds nothing to
        // take), the emptied gift is deleted, the welcome read shows as read and goes with the read mails cleared.
        [Fact]
        public void MailIsListedReadTakenAndDeleted()
        {
            Play.Do("click MainCityFunc_Mail");
            Play.RunUntil(() => Play.Do("show Mail").Contains("Welcome"));
            Assert.Contains("Count: 2/30", Play.Do("show Mail"));

            Play.Do("click mailRow(Clone)");
            Play.RunUntil(() => Play.Shown("MailContent"));
            string gift = Play.Do("show MailContent");
            Assert.Contains("Title: A gift", gift);
            Assert.Contains("item_0/count: 2", gift);
            Assert.Contains("buttonLabel: Take", gift);
            Play.Do("click MailContent_Get");
            Play.RunUntil(() => Play.Do("show MailContent").Contains("buttonLabel: Delete"));
            Assert.Equal(2, BagMgr.Instance.GetItemNumById(4003));
            Play.Do("click Mail_GetAll");
            Assert.Contains("No mail has anything left to take", Play.Do("show ObtainTips"));
            Assert.Equal(2, BagMgr.Instance.GetItemNumById(4003));

            Play.Do("click MailContent_Get");
            Play.RunUntil(() => Play.Do("show Mail").Contains("Count: 1/30"));
            Play.Do("click mailRow(Clone)");
            Play.RunUntil(() => Play.Do("show MailContent").Contains("Title: Welcome"));
            Assert.Equal("icon_mail_read", GameObject.Find("mailRow(Clone)").GetComponent<MailItem>().mailstate.spriteName);
            Play.Do("click MailContent_Cancel");
            Play.Do("click Mail_Clear");
            Play.Do("click SelectDialog_Choice2");
            Play.RunUntil(() => Play.Do("show Mail").Contains("Count: 0/30"));
            Assert.DoesNotContain("Welcome", Play.Do("show Mail"));
            Play.Do("click Mail_Close");
        }
    }
}
