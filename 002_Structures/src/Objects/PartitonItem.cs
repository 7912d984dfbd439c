/*
 * Describes one grid cell by its row and column. It holds either an element name or a coefficient
 * mark, and the constructors set one of them while leaving the other at null or None.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace Structures.Objects
{
    public class PartitonItem
    {
        public enum Coefficients
        {
            None,
            Positive,
            Negative
        }

        public PartitonItem(int row, int column)
        {
            ElementName = null;
            Row = row;
            Column = column;
            Coefficient = Coefficients.None;
        }

        public PartitonItem(int row, int column, Coefficients koeficient)
        {
            ElementName = null;
            Row = row;
            Column = column;
            Coefficient = koeficient;
        }

        public PartitonItem(int row, int column, string elementName)
        {
            ElementName = elementName;
            Row = row;
            Column = column;
            Coefficient = Coefficients.None;
        }

        public string ElementName { get; set; }

        public int Row { get; set; }

        public int Column { get; set; }

        /// <summary>
        /// Written to JSON as the enum name, so renaming a Coefficients member stops saved
        /// partitions from loading.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))] 
        [JsonProperty("Coefficient")]
        public Coefficients Coefficient { get; set; }
    }
}
