/*
 * Command-line demo that parses a definitions file and prints every sector with its position and
 * the names of its neighbours. It then prints each supply deck followed by its cards, and finally
 * looks up one card by its string ID, printing its text and its JSON.
 */
using System;
using System.IO;
using System.Linq;

namespace LightningBug.Example
{
    /// <summary>
    /// Loads a definitions file, lists its sectors and supply decks, then shows one card.
    /// Usage: dotnet run --project example -- FILE CARDID
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Exit code 2 means the wrong number of arguments, 1 means a bad or unknown card ID,
            // and 0 means success.
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Usage: dotnet run --project example -- FILE CARDID");
                return 2;
            }
            GameDefinitions Definitions = GameDefinitions.LoadDefinitions(File.ReadAllText(args[0]));

            Console.WriteLine("Sectors:");
            foreach (Sector S in Definitions.Sectors)
            {
                string Position = S.HasCoordinates ? "at " + S.Coordinates : "no position";
                // Neighbour IDs are turned into names here, and GetSectorByID throws
                // InvalidOperationException for an ID with no sector, which nothing here catches.
                string Neighbours = string.Join(", ", S.Neighbors.Select(id => Definitions.GetSectorByID(id).Name));
                Console.WriteLine("  " + S + " (" + Position + "), neighbours: " + Neighbours);
            }

            Console.WriteLine("Supply decks:");
            foreach (SupplyDeck Deck in Definitions.SupplyDecks)
            {
                Console.WriteLine("  " + Deck);
                foreach (SupplyCard C in Definitions.Cards.SupplyDeck(Deck.ID)) Console.WriteLine("    " + C);
            }

            try
            {
                // Only the card lookup is guarded, and its ArgumentException message names which
                // part of the ID was rejected.
                Card Found = Definitions.GetCardByStringID(args[1]);
                Console.WriteLine("Card " + args[1] + ": " + Found);
                Console.WriteLine(Found.ToJSON());
                return 0;
            }
            catch (ArgumentException e)
            {
                Console.WriteLine(e.Message);
                return 1;
            }
        }
    }
}
