/*
 * Holds the card data: a base Card with ID, name, expansion and deck fields, supply subclasses
 * whose constructors set a fixed CardType tag, and CardList, which keeps one typed list per card
 * kind. CardList.SupplyDeck gathers the four supply lists into one sequence, filtered by deck and
 * grouped by CardType.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace LightningBug
{
    public class Card : IJsonObject
    {
        public string ID;
        public string Name;
        public string Expansion;
        public string DeckID;

        public override string ToString()
        {
            return ID + ": " + Name;
        }

        /// <summary>
        /// Serializes the runtime object, so fields added by subclasses such as CrewCard also
        /// appear in the indented output.
        /// </summary>
        public string ToJSON()
        {
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

    }

    public class SupplyCard : Card
    {
        // CrewCard, GearCard, etc
        public string CardType { get; set; }
        public string SupplyDeck;
        public string Text;
        public List<string> Keywords = new List<string>();
        public List<string> DiscardKeywords = new List<string>();

        public override string ToString()
        {
            // Puts the type tag first, so a crew card with ID 7 prints as CREW-7: followed by its
            // name.
            return CardType + "-" + ID + ": " + Name;
        }
    }

    public class NavCard : Card
    {

    }

    public class MisbehaveCard : Card
    {

    }

    public class BountyCard : Card
    {

    }

    public class ContactCard : Card
    {
        public string ContactID;
    }

    // Supplies
    public class CrewCard : SupplyCard
    {
        public string Profession;
        public string Fight;
        public string Tech;
        public string Negotiate;

        public int Wanted;
        /// <summary>
        /// Computed from Wanted and not stored: a Wanted of 0 or below reads as false, and any
        /// positive count reads as true.
        /// </summary>
        public bool IsWanted
        {
            get { return Wanted > 0; }
        }

        public int Cut;

        /// <summary>
        /// Each supply subclass sets its tag here, and SupplyDeck sorts on this value.
        /// </summary>
        public CrewCard()
        {
            CardType = "CREW";
        }
    }

    public class GearCard : SupplyCard
    {
        public GearCard()
        {
            CardType = "GEAR";
        }
    }

    public class ShipCoreCard : SupplyCard
    {
        public ShipCoreCard()
        {
            CardType = "SHIPCORE";
        }
    }

    public class ShipUpgradeCard : SupplyCard
    {
        public ShipUpgradeCard()
        {
            CardType = "SHIPUPGRADE";
        }
    }

    public class CardList
    {
        public List<CrewCard> Crew = new List<CrewCard>();
        public List<GearCard> Gear = new List<GearCard>();
        public List<ShipCoreCard> ShipCores = new List<ShipCoreCard>();
        public List<ShipUpgradeCard> ShipUpgrades = new List<ShipUpgradeCard>();
        public List<ContactCard> Jobs = new List<ContactCard>();
        public List<NavCard> Nav = new List<NavCard>();
        public List<MisbehaveCard> Misbehave = new List<MisbehaveCard>();
        public List<BountyCard> Bounty = new List<BountyCard>();


        /// <summary>
        /// Compares each card's SupplyDeck to DeckID with ordinal string equality, so a null DeckID
        /// picks only cards whose SupplyDeck is also null.
        /// </summary>
        public IOrderedEnumerable<SupplyCard> SupplyDeck(string DeckID)
        {
            List<SupplyCard> AllCards = new List<SupplyCard>();

            foreach (SupplyCard C in Crew.Where(c => c.SupplyDeck == DeckID)) AllCards.Add(C);
            foreach (SupplyCard C in Gear.Where(c => c.SupplyDeck == DeckID)) AllCards.Add(C);
            foreach (SupplyCard C in ShipCores.Where(c => c.SupplyDeck == DeckID)) AllCards.Add(C);
            foreach (SupplyCard C in ShipUpgrades.Where(c => c.SupplyDeck == DeckID)) AllCards.Add(C);

            // OrderBy is stable, so cards of the same type keep their list order. Because CREW,
            // GEAR, SHIPCORE and SHIPUPGRADE already sort alphabetically, the four lists also come
            // out in the order they were added.
            return AllCards.OrderBy(c => c.CardType);
        }
    }
}
