/*
 * Holds one map sector record, with its deck references, an optional grid position and a list of
 * neighbors, and serializes it to indented JSON.
 */
using System.Collections.Generic;
using System.Drawing;
using Newtonsoft.Json;

namespace LightningBug
{
    public class Sector : IJsonObject
    {
        public override string ToString()
        {
            return this.ID + ": " + this.Name;
        }
        public string ID;
        public string Name;
        public string IsPlanetary;
        public string NavDeck;
        public string ContactDeck;
        public string SupplyDeck;
        public string Expansion;
        /// <summary>
        /// Each axis is nullable, and the sector counts as placed only when both are set.
        /// </summary>
        public int? Coordinate_X;
        public int? Coordinate_Y;

        /// <summary>
        /// Starts empty, so entries can be added without a null check.
        /// </summary>
        public List<string> Neighbors = new List<string>();

        public Point Coordinates
        {
            get
            {
                // If either axis is missing the origin is returned, so use HasCoordinates to tell
                // a real (0, 0) from an unplaced sector.
                if (!this.Coordinate_X.HasValue || !this.Coordinate_Y.HasValue)
                {
                    return new Point(0, 0);
                }
                return new Point(this.Coordinate_X.Value, this.Coordinate_Y.Value);
            }
        }

        public bool HasCoordinates
        {
            get { return this.Coordinate_X.HasValue && this.Coordinate_Y.HasValue; }
        }

        /// <summary>
        /// Json.NET also writes readable properties, so Coordinates and HasCoordinates appear
        /// beside the raw axes.
        /// </summary>
        public string ToJSON()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
    }
}
