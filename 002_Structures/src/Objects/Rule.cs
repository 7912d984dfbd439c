/*
 * Holds a numbered rule and two flags, one for edge color and one for edge shape.
 */
namespace Structures.Objects
{
    public class Rule
    {
        public Rule(int number, bool colorContinue, bool shapeContinue)
        {
            Number = number;
            ColorContinue = colorContinue;
            ShapeContinue = shapeContinue;
        }

        public int Number { get; set; }

        public bool ColorContinue { get; set; }

        public bool ShapeContinue { get; set; }
    }
}
