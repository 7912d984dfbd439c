using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace Structures.Objects
{
    public class EdgeProperty
    {
        public enum Colors
        {
            White,
            Black
        }

        public EdgeProperty(Colors color, bool shape)
        {
            Color = color;
            Shape = shape;
        }

        /// <summary>
        /// Stored in JSON under the key "Color" as the enum name, so renaming a member breaks
        /// loading of saved files.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))] 
        [JsonProperty("Color")]
        public Colors Color { get; set; }
        public bool Shape { get; set; }
    }
}
