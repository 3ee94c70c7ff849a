/*
 * Holds one ship record as public fields; ToString joins ID and name, and ToJSON writes every
 * public field as indented JSON.
 */
using Newtonsoft.Json;

namespace LightningBug
{
    public class PlayerShip : IJsonObject
    {
        public override string ToString()
        {
            return this.ID + ": " + this.Name;
        }
        public string ID;
        public string Name;
        public int Cargo;
        public int Stash;
        public int Crew;
        public string Color;
        /// <summary>
        /// Kept as a string, not a bool, so its text passes into JSON unchanged.
        /// </summary>
        public string CanReplaceCore;
        public string DefaultCore;
        public int UpgradeSlots;
        public string Expansion;

        public string ToJSON()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
    }
}
