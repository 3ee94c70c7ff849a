/*
 * Holds one supply deck record as public string fields, shown as "ID: Name" and serialized to
 * indented JSON.
 */
using Newtonsoft.Json;

namespace LightningBug
{
    public class SupplyDeck : IJsonObject
    {
        public override string ToString()
        {
            return this.ID + ": " + this.Name;
        }
        public string ID;
        public string Name;
        public string Location;
        public string Expansion;

        /// <summary>
        /// Uses Newtonsoft's JsonConvert with indentation.
        /// </summary>
        public string ToJSON()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
    }
}
