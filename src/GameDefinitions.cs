/*
 * Holds the root of the game definition data. GameDefinitions keeps every loaded list, is built
 * from a JSON response whose payload sits under data, and finds cards by a three-part string ID.
 * GetCardByStringID splits that ID and passes the parts to GetCardByID, which picks the CardList
 * list for the deck and card type and lets FindCardInDeck scan it by ID. An unknown deck type,
 * card type or ID raises ArgumentException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace LightningBug
{
    public class Expansion : IJsonObject
    {
        public string ID;
        public string Name;

        public override string ToString()
        {
            return ID + ": " + Name;
        }

        public string ToJSON()
        {
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }
    }

    public class GameDefinitionResponse
    {
        public string success;
        public string error;
        public GameDefinitions data;
    }

    public class GameDefinitions : IJsonObject
    {

        public List<Expansion> Expansions = new List<Expansion>();
        public List<Sector> Sectors = new List<Sector>();
        public CardList Cards = new CardList();
        public List<PlayerShip> PlayerShips = new List<PlayerShip>();
        public List<Contact> Contacts = new List<Contact>();
        public List<SupplyDeck> SupplyDecks = new List<SupplyDeck>();
        public List<NavDeck> NavDecks = new List<NavDeck>();
        public List<CargoType> CargoTypes = new List<CargoType>();

        /// <summary>
        /// Deserializes the whole GameDefinitionResponse wrapper and returns only its data member.
        /// </summary>
        public static GameDefinitions LoadDefinitions(string json)
        {
            return JsonConvert.DeserializeObject<GameDefinitionResponse>(json).data;
        }

        public string ToJSON()
        {
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Expects DECK-TYPE-ID: for example, SUPPLY-CREW-12 splits into SUPPLY, CREW and 12. For
        /// decks other than SUPPLY the middle part is not used. Any string that does not split into
        /// exactly three parts is rejected, including one whose card ID contains a dash.
        /// </summary>
        public Card GetCardByStringID(string ID)
        {
            string[] parts = ID.Split('-');
            if (parts.Length != 3) throw new ArgumentException("Card ID \"" + ID + "\" is not a valid Card ID");
            return GetCardByID(parts[0], parts[1], parts[2]);
        }
        public Card GetCardByID(string DeckType, string CardType, string CardID)
        {
            switch (DeckType)
            {
                case "SUPPLY":
                    switch (CardType)
                    {
                        case "CREW": return FindCardInDeck(CardID, Cards.Crew);
                        case "GEAR": return FindCardInDeck(CardID, Cards.Gear);
                        // These case labels follow the plural CardList member names, not the
                        // CardType tags set in the supply card constructors.
                        case "SHIPCORES": return FindCardInDeck(CardID, Cards.ShipCores);
                        case "SHIPUPGRADES": return FindCardInDeck(CardID, Cards.ShipUpgrades);
                        default:
                            throw new ArgumentException("Card Type \"" + CardType + "\" is not a valid Card Type for the Deck Type \"" + DeckType + "\".");
                    }
                case "NAV": return FindCardInDeck(CardID, Cards.Nav);
                case "CONTACT": return FindCardInDeck(CardID, Cards.Jobs);
                case "MISBEHAVE": return FindCardInDeck(CardID, Cards.Misbehave);
                case "BOUNTY": return FindCardInDeck(CardID, Cards.Bounty);
                default:
                    throw new ArgumentException("Deck Type \"" + DeckType + "\" is not a valid Deck Type.");
            }

        }

        /// <summary>
        /// Takes the non-generic IList so that any typed card list can be passed in. Each element
        /// is cast to Card, and if IDs repeat, the first match wins.
        /// </summary>
        private Card FindCardInDeck(string CardID, IList Deck)
        {
            foreach (Card C in Deck)
            {
                if (C.ID == CardID) return C;
            }
            throw new ArgumentException("Card ID \"" + CardID + "\" not found.");
        }

        public Sector GetSectorByID(string ID)
        {
            // First throws InvalidOperationException when no sector matches, unlike the card
            // lookups, which throw ArgumentException.
            return Sectors.First(s => s.ID == ID);
        }
    }
}
