/*
 * Groups a named set of elements with their rules. A single ElementHeight and ElementWidth apply
 * to every element, and the constructor keeps the given lists rather than copying them.
 */
using System.Collections.Generic;


namespace Structures.Objects
{
    public class Structure
    {
        public Structure(string name, int elementHeight, int elementWidth, List<Element> elements, List<Rule> rules)
        {
            Name = name;
            ElementHeight = elementHeight;
            ElementWidth = elementWidth;
            Elements = elements;
            Rules = rules;
        }

        public string Name { get; set; }

        public int ElementHeight { get; set; }

        public int ElementWidth { get; set; }
        
        public List<Element> Elements { get; set; }

        public List<Rule> Rules { get; set; }
    }
}
