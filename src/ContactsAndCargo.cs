/*
 * Holds cargo types and contacts as plain data. Each Contact carries a list of SolidTransaction
 * entries, and both top-level classes print as ID: Name and serialize themselves to indented JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LightningBug
{
    public class CargoType : IJsonObject
    {

        public string ID;
        public string Name;
        public int HalfSlots;

        public override string ToString()
        {
            return ID + ": " + Name;
        }

        public string ToJSON()
        {
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

    }

    public class Contact : IJsonObject
    {
        public string ID;
        public string Name;
        public string Location;
        public string Expansion;

        /// <summary>
        /// Starts as an empty list rather than null, so a new Contact can be iterated or appended
        /// to right away.
        /// </summary>
        public List<SolidTransaction> SolidTransactions = new List<SolidTransaction>();

        public override string ToString()
        {
            return ID + ": " + Name;
        }

        public string ToJSON()
        {
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

    }

    public class SolidTransaction
    {
        public string ContactID;
        // Gives, Takes, Fights For
        public string TransactionType;
        public string Item;
        public string Price; // is string because can be R, X3, etc
    }
}
