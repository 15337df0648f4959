using Xunit;

namespace Seed.Tests
{
    public class PetTests : IClassFixture<City>
    {
        static void OpenPets()
        {
            Play.Do("click MainCityFunc_Pet");
            Assert.True(Play.RunUntil(() => Play.Shown("Pet") && PetMgr.Instance.GetPetCount() == 2));
        }

        // Back from the evolution view, then out of the pet screens.
        static void ClosePets()
        {
            Play.Do("click WinTap_Close");
            Play.Do("click WinTap_Close");
            Assert.True(Play.RunUntil(() => !Play.Shown("Pet")));
        }

        // The row of the pet in the list as shown (fighting pets come first).
        static string Row(int petId)
        {
            return "petItem(Clone)" + PetMgr.Instance.GetPetIndexByPetId(petId);
        }

        // From the city's pet button: the fox and the wolf are listed; the fox goes to fight, the wolf at the last level
        // of its quality evolves into the dire wolf, and a promotion takes two of the three pet stones.
        [Fact]
        public void TwoPetsFightEvolveAndPromote()
        {
            OpenPets();
            string shown = Play.Do("show Pet");
            Assert.Contains("petName: Wolf", shown);
            Assert.Contains("petName: Fox", shown);

            Play.Do("click " + Row(1601) + "/RestTran");
            Assert.True(Play.RunUntil(() => PetMgr.Instance.GetPetById(1601).fight == 1));

            Play.Do("click " + Row(1602));
            Play.Do("click Pet_Evolution");
            Assert.Contains("NextName: Dire wolf", Play.Do("show Pet"));
            Play.Do("click Pet_EvolutionSure");
            Assert.True(Play.RunUntil(() => PetMgr.Instance.GetPetById(1602).quality == 2));
            Assert.Contains("petName: Dire wolf", Play.Do("show Pet"));

            Play.Do("click Pet_Promote");
            Assert.Contains("CostNumLab: 3/2", Play.Do("show PetPromote"));
            Play.Do("click PetPromote_Promote");
            Assert.True(Play.RunUntil(() => BagMgr.Instance.GetItemNumById(16031) == 1 && !Play.Shown("PetPromote")));
            ClosePets();
        }

        // What the pet screens refuse: the fox evolving below its last level (the server's refusal and its text), a
        // promotion without enough pet stones (the screen's own tip).
        [Fact]
        public void AnEarlyEvolutionAndTooFewStonesAreRefused()
        {
            OpenPets();
            Play.Do("click " + Row(1601));
            Play.Do("click Pet_Evolution");
            Assert.Equal("clicked Pet_EvolutionSure", Play.Do("click Pet_EvolutionSure"));
            Assert.True(Play.RunUntil(() => Play.Shown("ObtainTips")));
            Assert.Contains("The pet must reach its last level first", Play.Do("show ObtainTips"));
            Assert.Equal(1, PetMgr.Instance.GetPetById(1601).quality);

            string tips = string.Empty;
            for (int i = 0; i < 2 && !tips.Contains("Not enough pet stones"); i++)
            {
                Play.Do("click Pet_Promote");
                Play.Do("click PetPromote_Promote");
                Play.RunUntil(() => Play.Shown("ObtainTips"));
                tips = Play.Do("show ObtainTips");
            }
            Assert.Contains("Not enough pet stones", tips);
            Play.Do("click PetPromote_Close");
            ClosePets();
        }
    }
}
