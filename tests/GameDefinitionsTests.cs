/*
 * xUnit tests that load the sample definitions file and check parsing, JSON writing, display
 * strings, supply-deck grouping, and card and sector lookup. Each test calls Load afresh, so a
 * test that adds records works on its own copy and leaves the other tests unaffected. Many
 * assertions depend on the exact contents of that file, such as three sectors S1 to S3 and crew
 * IDs 12, 13 and 14.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LightningBug.Tests
{
    public class GameDefinitionsTests
    {
        // The example's own definitions file, copied beside the test assembly.
        private static GameDefinitions Load()
        {
            return GameDefinitions.LoadDefinitions(File.ReadAllText("definitions.json"));
        }

        [Fact]
        public void LoadDefinitions_FillsEveryList()
        {
            GameDefinitions D = Load();

            Assert.Equal("Base Game", D.Expansions.Single().Name);
            Assert.Equal(new[] { "S1", "S2", "S3" }, D.Sectors.Select(s => s.ID));
            Assert.Equal(new[] { "S2", "S3" }, D.Sectors[0].Neighbors);
            Assert.Equal(3, D.Sectors[0].Coordinate_X);
            Assert.Equal(new[] { "12", "13", "14" }, D.Cards.Crew.Select(c => c.ID));
            Assert.Equal("Toolkit", D.Cards.Gear.Single().Name);
            Assert.Equal("Steady Drive", D.Cards.ShipCores.Single().Name);
            Assert.Equal("Extra Hold", D.Cards.ShipUpgrades.Single().Name);
            Assert.Equal("C1", D.Cards.Jobs.Single().ContactID);
            Assert.Equal("Clear Skies", D.Cards.Nav.Single().Name);
            Assert.Equal("Locked Door", D.Cards.Misbehave.Single().Name);
            Assert.Equal("Wanted Smuggler", D.Cards.Bounty.Single().Name);
            Assert.Equal(3, D.PlayerShips.Single().UpgradeSlots);
            Assert.Equal(new[] { "R", "300" }, D.Contacts.Single().SolidTransactions.Select(t => t.Price));
            Assert.Equal(new[] { "DOCKS", "MARKET" }, D.SupplyDecks.Select(s => s.ID));
            Assert.Equal("Inner Reaches", D.NavDecks.Single().Name);
            Assert.Equal(1, D.CargoTypes.Single().HalfSlots);

            // A response object with no data member gives null rather than an exception.
            Assert.Null(GameDefinitions.LoadDefinitions("{\"success\": \"false\", \"error\": \"none\"}"));
        }

        [Fact]
        public void ToJSON_WritesIndentedRecordsThatLoadBack()
        {
            GameDefinitions D = Load();
            string Written = D.ToJSON();

            // LoadDefinitions expects the definitions wrapped in a data member, so the written
            // text is wrapped before it is reloaded. Identical output from a second write shows
            // the round trip loses nothing.
            Assert.Equal(Written, GameDefinitions.LoadDefinitions("{\"data\": " + Written + "}").ToJSON());

            // Each record's own JSON must match the subtree at the same path in the whole
            // document. The search for a newline plus two spaces before ID shows that records are
            // written indented, with ID as a top-level key.
            JObject All = JObject.Parse(Written);
            IJsonObject[] Records = { D.Expansions[0], D.Sectors[0], D.Cards.Crew[0], D.Cards.Jobs[0], D.PlayerShips[0],
                D.Contacts[0], D.SupplyDecks[0], D.NavDecks[0], D.CargoTypes[0] };
            string[] Paths = { "Expansions[0]", "Sectors[0]", "Cards.Crew[0]", "Cards.Jobs[0]", "PlayerShips[0]",
                "Contacts[0]", "SupplyDecks[0]", "NavDecks[0]", "CargoTypes[0]" };
            for (int i = 0; i < Records.Length; i++)
            {
                string Json = Records[i].ToJSON();
                Assert.Contains("\n  \"ID\"", Json);
                Assert.True(JToken.DeepEquals(All.SelectToken(Paths[i]), JToken.Parse(Json)), Paths[i]);
            }
        }

        [Fact]
        public void ToString_ShowsIdAndNameWithSupplyCardType()
        {
            GameDefinitions D = Load();

            // Plain records show as ID: Name, while supply cards put their CardType before the ID,
            // so a gear card typed TOOL shows TOOL-2 and not GEAR-2.
            Assert.Equal("S1: Harbor", D.Sectors[0].ToString());
            Assert.Equal("3: Clear Skies", D.Cards.Nav[0].ToString());
            Assert.Equal("C1: The Broker", D.Contacts[0].ToString());
            Assert.Equal("CREW-12: Pilot", D.Cards.Crew[0].ToString());
            Assert.Equal("GEAR-1: Toolkit", D.Cards.Gear[0].ToString());
            Assert.Equal("SHIPCORE-1: Steady Drive", D.Cards.ShipCores[0].ToString());
            Assert.Equal("SHIPUPGRADE-1: Extra Hold", D.Cards.ShipUpgrades[0].ToString());
            Assert.Equal("TOOL-2: Wrench",
                JsonConvert.DeserializeObject<GearCard>("{\"ID\": \"2\", \"Name\": \"Wrench\", \"CardType\": \"TOOL\"}").ToString());
        }

        [Fact]
        public void SupplyDeck_GathersOneDeckByCardType()
        {
            GameDefinitions D = Load();
            // Listed last, but its type sorts before GEAR.
            D.Cards.ShipUpgrades.Add(new ShipUpgradeCard { ID = "9", Name = "Late", SupplyDeck = "DOCKS", CardType = "ENGINE" });

            // Cards from all supply lists are merged and ordered by CardType, so ENGINE-9 lands
            // between CREW and GEAR. Crew 13 belongs to MARKET and is left out here, and an
            // unknown deck gives an empty sequence rather than an error.
            Assert.Equal(new[] { "CREW-12: Pilot", "CREW-14: Mechanic", "ENGINE-9: Late", "GEAR-1: Toolkit", "SHIPCORE-1: Steady Drive" },
                D.Cards.SupplyDeck("DOCKS").Select(c => c.ToString()));
            Assert.Equal(new[] { "CREW-13: Cook", "SHIPUPGRADE-1: Extra Hold" }, D.Cards.SupplyDeck("MARKET").Select(c => c.ToString()));
            Assert.Empty(D.Cards.SupplyDeck("NOWHERE"));
        }

        [Fact]
        public void GetCard_FindsEachDeck()
        {
            GameDefinitions D = Load();

            // String IDs take the form DECK-TYPE-ID, where the ship decks use the plural SHIPCORES
            // and SHIPUPGRADES even though those cards display as SHIPCORE-1 and SHIPUPGRADE-1.
            // Decks without types are looked up with an empty type, and the CONTACT deck holds the
            // job cards.
            Assert.Same(D.Cards.Crew[2], D.GetCardByStringID("SUPPLY-CREW-14"));
            Assert.Same(D.Cards.Gear[0], D.GetCardByStringID("SUPPLY-GEAR-1"));
            Assert.Same(D.Cards.ShipCores[0], D.GetCardByStringID("SUPPLY-SHIPCORES-1"));
            Assert.Same(D.Cards.ShipUpgrades[0], D.GetCardByStringID("SUPPLY-SHIPUPGRADES-1"));
            Assert.Same(D.Cards.Nav[0], D.GetCardByID("NAV", "", "3"));
            Assert.Same(D.Cards.Jobs[0], D.GetCardByID("CONTACT", "", "7"));
            Assert.Same(D.Cards.Misbehave[0], D.GetCardByID("MISBEHAVE", "", "2"));
            Assert.Same(D.Cards.Bounty[0], D.GetCardByID("BOUNTY", "", "5"));
        }

        /// <summary>
        /// Each case fails at a different stage: too few parts, a type not allowed for the deck, an
        /// unknown deck, and a well-formed ID with no matching card, since gear 12 does not exist
        /// although crew 12 does.
        /// </summary>
        [Theory]
        [InlineData("SUPPLY-CREW", "Card ID \"SUPPLY-CREW\" is not a valid Card ID")]
        [InlineData("SUPPLY-SHIPCORE-1", "Card Type \"SHIPCORE\" is not a valid Card Type for the Deck Type \"SUPPLY\".")]
        [InlineData("JOB-X-7", "Deck Type \"JOB\" is not a valid Deck Type.")]
        [InlineData("SUPPLY-GEAR-12", "Card ID \"12\" not found.")]
        public void GetCardByStringID_RejectsBadIds(string ID, string Message)
        {
            ArgumentException E = Assert.Throws<ArgumentException>(() => Load().GetCardByStringID(ID));
            Assert.Equal(Message, E.Message);
        }

        [Fact]
        public void GetSectorByID_GivesFirstMatchOrThrows()
        {
            GameDefinitions D = Load();
            // The duplicate ID is added after the original, so getting Harbor back shows that the
            // first match wins. A missing ID throws InvalidOperationException, not
            // ArgumentException.
            D.Sectors.Add(new Sector { ID = "S1", Name = "Second Harbor" });

            Assert.Equal("Harbor", D.GetSectorByID("S1").Name);
            Assert.Throws<InvalidOperationException>(() => D.GetSectorByID("S9"));
        }

        [Theory]
        [InlineData(3, 4, true, 3, 4)]
        [InlineData(5, null, false, 0, 0)]
        [InlineData(null, 6, false, 0, 0)]
        public void Coordinates_NeedBothAxes(int? X, int? Y, bool Has, int PointX, int PointY)
        {
            // Coordinates count as present only when both axes are set. With either axis missing,
            // HasCoordinates is false and Coordinates falls back to the point (0, 0).
            Sector S = new Sector { Coordinate_X = X, Coordinate_Y = Y };

            Assert.Equal(Has, S.HasCoordinates);
            Assert.Equal(new System.Drawing.Point(PointX, PointY), S.Coordinates);
        }

        [Fact]
        public void IsWanted_OnlyForPositiveWanted()
        {
            // A Wanted of 2 sets IsWanted, while a Wanted of 0 leaves it false.
            Assert.True(new CrewCard { Wanted = 2 }.IsWanted);
            Assert.False(new CrewCard { Wanted = 0 }.IsWanted);
        }
    }
}
