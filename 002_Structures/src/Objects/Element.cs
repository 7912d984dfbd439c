/*
 * Describes one element as a name, a group number, an image path and one EdgeProperty for each of
 * the four sides, so each side carries its own color and shape flag.
 */
namespace Structures.Objects
{
    /// <summary>
    /// The constructor stores every value as given, with no checks, so any edge may be null.
    /// </summary>
    public class Element
    {
        public Element(string name, int group, string imagePath, EdgeProperty north, EdgeProperty east,
            EdgeProperty south, EdgeProperty west)
        {
            Name = name;
            Group = group;
            ImagePath = imagePath;
            North = north;
            East = east;
            South = south;
            West = west;
        }

        public string Name { get; set; }

        public int Group { get; set; }

        public string ImagePath { get; set; }

        public EdgeProperty North { get; set; }

        public EdgeProperty East { get; set; }

        public EdgeProperty South { get; set; }

        public EdgeProperty West { get; set; }
    }
}
