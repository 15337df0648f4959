using Xunit;

namespace Seed.Tests
{
    public class BagTests : IClassFixture<City>
    {
        // Clicks the cell of the bag's first page that holds the item, in the tab shown; returns the cell's name.
        static string Select(int itemId)
        {
            for (int i = 0; i < Bag.Instance.bagObjsController.GetPerpageCount(); i++)
            {
                BagInfo info = ModulBagMgr.Instance.bagType == ModulBagMgr.BagTagE.All ? ModulBagMgr.Instance.GetAllBagItemByIndex(i) : ModulBagMgr.Instance.GetCurBagItemByIndex(i);
                if (info != null && info.itemId == itemId)
                {
                    Play.Do("click item_" + i);
                    return "item_" + i;
                }
            }
            Assert.Fail("item " + itemId + " is not on the bag's first page");
            return null;
        }

        static void OpenBag()
        {
            Play.Do("click MainCityFunc_Bag");
            Assert.True(Play.RunUntil(() => Play.Shown("Bag") && ModulBagMgr.Instance.GetAllBagItemsCount() > 0));
        }

        // From the city's bag button: the elixir's tip shows its description and its sources, the stages that drop
        // it, and its item there opens its tooltip; three sword pieces compose into a sword, which decomposes into
        // three ore; on the items tab one ore sells for its price, and the gift box gives coin and one more ore. The
        // tip, the cells and the coin show each answer.
        [Fact]
        public void ItemsAreComposedDecomposedSoldAndUsed()
        {
            OpenBag();
            Select(4001);
            Assert.Contains("describeLabel: An elixir that restores 20 stamina", Play.Do("show bagTip"));
            Play.Do("click Bag_GetMatInfo");
            Assert.Contains("copyItem(Clone): Forest Edge\ncopyItem(Clone): Wolf Den\ncopyItem(Clone): Hill Path", Play.Do("show MaterialTip"));
            Play.Do("click MaterialTip_Item");
            Assert.Contains("itemTip/Name: Small Elixir", Play.Do("show ToolTips"));
            Play.Do("click tooltips_close");
            Play.Do("click MaterialTip_Close");
            Select(16004);
            Assert.Contains("nameLabel: Sword piece", Play.Do("show bagTip"));
            Play.Do("click Bag_Compose");
            Assert.True(Play.RunUntil(() => Bag.Instance.bagTip.nameLabel.text == "Iron sword"));
            Assert.Equal("Decompose", Bag.Instance.bagTip.UseBtnLab[1].text);

            Play.Do("click Bag_Sell");
            Play.Do("click Tap3");
            string ore = Select(16002);
            Assert.Contains("numLab: 8", Play.Do("show " + ore));
            Assert.Equal("50", Bag.Instance.bagTip.sellVal.text);
            Play.Do("click Bag_Sell");
            Assert.Contains("numLab: 7", Play.Do("show " + ore));
            Assert.Contains("MoneyLab: 1050", Play.Do("show MainPlayerInfo"));

            Select(16001);
            Play.Do("click Bag_Sell");
            Assert.True(Play.RunUntil(() => Play.Do("show MainPlayerInfo").Contains("MoneyLab: 1250")));
            Assert.Contains("numLab: 8", Play.Do("show " + ore));
            Play.Do("click Bag_Close");
        }

        // What the bag itself refuses (on the equipment tab): wearing a sword above the role's level, composing from
        // too few pieces; and the server: decomposing green gear with none. Each shows its message. An empty cell closes
        // the tip with its buttons.
        [Fact]
        public void TooHighALevelAndTooFewPiecesAreRefused()
        {
            OpenBag();
            Play.Do("click Tap2");
            Select(16005);
            Play.Do("click Bag_Compose");
            Assert.Contains("Your level is too low", Play.Do("show ObtainTips"));

            Select(16006);
            Play.Do("click Bag_Compose");
            Assert.Contains("Not enough Ring piece", Play.Do("show ObtainTips"));
            Assert.True(Play.RunUntil(() => !Play.Shown("ObtainTips")));
            Play.Do("click item_11");
            Assert.StartsWith("no object", Play.Do("click Bag_Compose"));
            Play.Do("click Bag_DecomposeGreen");
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("No green gear to decompose")));
            Play.Do("click Bag_Close");
        }
    }
}
