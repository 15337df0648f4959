using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Seed.Tests
{
    public class ChatTests : IClassFixture<City>
    {
        // A world line typed in the chat comes back into its list and the city's and over the speaker's head, with the
        // two roles the stand-in knows greeting there and a system notice scrolling; a private line to the second of
        // them, picked by the link on its name in the list, shows in the private chat with that role's answer.
        [Fact]
        public void AWorldLineComesBackAndAPrivateLineIsAnswered()
        {
            Play.Do("click MainCityFunc_Message");
            Play.Do("type Chat_Input Hello world");
            Play.Do("click Chat_Submit");
            Assert.True(Play.RunUntil(() => Play.Shown("Notice")));
            string chat = Play.Do("show Chat");
            Assert.Contains("Hello world", chat);
            Assert.Contains("Bram:[ffffff]Hello, ", chat);
            Assert.Contains("Hello world", Play.Do("show MainCityFunc"));
            Assert.Contains("CopyItem(Clone)/chatBubbleOriginalCopy(Clone)/content: Hello world", Play.Do("show ActorBlood"));
            Assert.Contains("speaks in the world channel for the first time.", Play.Do("show Notice"));

            List<ChatMessageEvent> links = Object.FindObjectsOfType(typeof(ChatMessageEvent)).Cast<ChatMessageEvent>().Where(link => link.name == "Link(Clone)").ToList();
            Play.Do("click Link(Clone)#" + (links.FindIndex(link => link.buttonEvent.Tag.EndsWith(",20002")) + 1));
            Assert.Contains("roleName: Bram", Play.Do("show Chat"));
            Play.Do("click Chat_RoleTipPrivateChat");
            Assert.True(Play.RunUntil(() => Play.Shown("PrivateChat")));
            Play.Do("type Private_Input Hi Bram");
            Play.Do("click Private_Submit");
            Assert.True(Play.RunUntil(() => Play.Do("show PrivateChat").Contains("Got it")));
            Assert.Contains("[7cfeff]Hi Bram[-]", Play.Do("show PrivateChat"));
            Play.Do("click PrivateChat_Close");
            Play.Do("click Chat_Close");
        }

        // An empty line is caught by the chat itself, in the city's keyboard line and in the chat window: nothing is
        // sent, the lists stay as they were.
        [Fact]
        public void AnEmptyLineIsNotSent()
        {
            int cityLines = Play.Do("show MainCityFunc").Split("chatMessage(Clone)").Length;
            Play.Do("click MainCityFunc_Chat");
            Assert.Equal("typed into the keyboard", Play.Do("type Chat_Input"));
            Play.Do("click MainCityFunc_Message");
            string before = Play.Do("show Chat");
            Play.Do("type Chat_Input");
            Play.Do("click Chat_Submit");
            Play.Do("wait 1");

            Assert.Equal(before, Play.Do("show Chat"));
            Assert.Equal(cityLines, Play.Do("show MainCityFunc").Split("chatMessage(Clone)").Length);
            Play.Do("click Chat_Close");
        }
    }
}
