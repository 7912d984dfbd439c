/*
 * Tests the placement algorithm and the JSON helpers against the shared DataService.Instance, each
 * starting from the cernobila500.json structure. StartOnRow builds a one-row grid and runs
 * Algorithm.Start, and Row reads the result left to right. Edge fitting is checked by calling the
 * private FindItemsToFit through reflection on a three-tile structure. The file tests write JSON
 * with Newtonsoft and read it back through JsonWorker.
 */
using Newtonsoft.Json;
using Structures.Helpers;
using Structures.Objects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;
using static StructureS.Tests.TestSupport;

namespace StructureS.Tests
{
    /// <summary>
    /// The placement rules of the algorithm and the reading and checking of the JSON files.
    /// </summary>
    public class RulesTests
    {
        public RulesTests()
        {
            UseOutputFolder();
            // The structure goes in first because the name list and the highest group number are
            // derived from it; the load test repeats this order after replacing it.
            DataService.Instance.SetStructure(JsonWorker.LoadStructure("cernobila500.json"));
            DataService.Instance.SetAvailableElementsNames();
            DataService.Instance.SetMaxGroupNumber();
        }

        private static void StartOnRow(int rule, params string[] cells)
        {
            // The grid has one row, one column per given cell, coefficient 0.75 and the given
            // rule; " " leaves a cell empty for the algorithm, " +" and " -" mark coefficients,
            // and any other text names an element.
            DataService.Instance.SetPartition(new Partition(1, cells.Length, 0.75, rule, new List<PartitonItem>()));
            for (int c = 0; c < cells.Length; c++)
            {
                DataService.Instance.UpdatePartitionItem(1, c + 1, cells[c]);
            }
            Algorithm.Start();
        }

        private static string[] Row()
        {
            // Sorting by column gives grid order whatever the order of Items.
            return DataService.Instance.GetPartition().Items.OrderBy(x => x.Column).Select(x => x.ElementName).ToArray();
        }

        [Theory]
        [InlineData(0, "1a")]
        [InlineData(1, "1b")]
        [InlineData(2, "1c")]
        [InlineData(3, "1d")]
        public void Rule_DecidesWhetherColourAndShapeCarryOn(int rule, string expected)
        {
            // 1a has white, flat edges; each rule keeps or changes colour and shape.
            StartOnRow(rule, "1a", " ");

            // The given 1a stays, and the empty cell after it gets a different tile for each rule,
            // from 1a for rule 0 to 1d for rule 3.
            Assert.Equal(new[] { "1a", expected }, Row());
        }

        private static Element Tile(string name, EdgeProperty north, EdgeProperty west)
        {
            // Every test tile is in group 1 with its name plus ".png" as the image; the first
            // three edges get the north value and the fourth gets the west value.
            return new Element(name, 1, name + ".png", north, north, north, west);
        }

        [Theory]
        [InlineData(0, EdgeProperty.Colors.White, false, EdgeProperty.Colors.Black, true)]
        [InlineData(3, EdgeProperty.Colors.Black, true, EdgeProperty.Colors.White, false)]
        public void NorthAndWestNeighbours_FallBackToEitherSideInColourAndShape(int rule, EdgeProperty.Colors northColor, bool northShape, EdgeProperty.Colors westColor, bool westShape)
        {
            // No tile fits both sides in colour or in shape. A and C fit one side in colour, A and
            // B one side in shape, so only A passes both filters.
            EdgeProperty whiteFlat = new EdgeProperty(EdgeProperty.Colors.White, false);
            // The two rules match the two rule numbers the theory selects, with opposite flags.
            DataService.Instance.SetStructure(new Structure("Tri", 1, 1, new List<Element>
            {
                Tile("A", whiteFlat, whiteFlat), Tile("B", new EdgeProperty(EdgeProperty.Colors.Black, false), whiteFlat),
                Tile("C", new EdgeProperty(EdgeProperty.Colors.White, true), whiteFlat)
            }, new List<Rule> { new Rule(0, true, true), new Rule(3, false, false) }));
            // FindItemsToFit takes no rule argument, so the rule under test reaches it only
            // through the stored partition.
            DataService.Instance.SetPartition(new Partition(2, 2, 0.75, rule, new List<PartitonItem>()));
            // Each data row gives N and W opposite colour and shape, so no tile can match both.
            List<Tuple<string, EdgeProperty>> neighbours = new List<Tuple<string, EdgeProperty>>
            {
                Tuple.Create("N", new EdgeProperty(northColor, northShape)), Tuple.Create("W", new EdgeProperty(westColor, westShape))
            };

            // The method is private and static, so it is found by reflection and invoked with a
            // null target.
            object fit = typeof(Algorithm).GetMethod("FindItemsToFit", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { neighbours, 1 });

            Assert.Equal(new[] { "A" }, ((List<Element>)fit).Select(x => x.Name));
        }

        [Fact]
        public void Coefficients_ShiftGroupWithinStructureGroupsAndMeshIsPrinted()
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            // Console output is captured to check the printed mesh, and finally restores the
            // writer even if the algorithm throws.
            Console.SetOut(output);
            try
            {
                // 3 + 0.75 is held at the highest group 3, then 3 - 0.75 gives 2 and 2 - 0.75 gives 1.
                StartOnRow(0, "3a", " +", " -", " -");
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Equal(new[] { "3a", "3a", "2a", "1a" }, Row());
            // Each printed row starts with its number and a tab, followed by every cell's element
            // in brackets and a space.
            Assert.Contains("1\t[3a] [3a] [2a] [1a] ", output.ToString());
        }

        [Fact]
        public void LoadStructure_ReadsStructureWrittenFromObjects()
        {
            Element element = new Element("x", 4, "obrazky/3d.png",
                new EdgeProperty(EdgeProperty.Colors.Black, true), new EdgeProperty(EdgeProperty.Colors.White, false),
                new EdgeProperty(EdgeProperty.Colors.White, true), new EdgeProperty(EdgeProperty.Colors.Black, false));
            // The sizes 10 and 20, a second element and a rule with false, true differ from the
            // default structure, so reading back can't pass on leftover state.
            Structure written = new Structure("Druha", 10, 20, new List<Element> { element, new Element("y", 2, "y.png",
                element.North, element.North, element.North, element.North) }, new List<Rule> { new Rule(7, false, true) });
            string path = Path.GetTempFileName();
            File.WriteAllText(path, JsonConvert.SerializeObject(written));

            DataService.Instance.SetStructure(JsonWorker.LoadStructure(path));
            DataService.Instance.SetAvailableElementsNames();
            DataService.Instance.SetMaxGroupNumber();

            Structure read = DataService.Instance.GetStructure();
            Assert.Equal("Druha", DataService.Instance.GetStructureName());
            Assert.Equal(new[] { 10, 20 }, new[] { read.ElementHeight, read.ElementWidth });
            Assert.Equal(new[] { "x", "y" }, DataService.Instance.GetAvailableElementsNames());
            // The highest group is the largest element group: 4 from x, above 2 from y.
            Assert.Equal(4, DataService.Instance.GetMaxGroupNumber());
            // Comparing serialized JSON checks every field of every element and rule at once.
            Assert.Equal(JsonConvert.SerializeObject(written.Elements), JsonConvert.SerializeObject(read.Elements));
            Assert.Equal(JsonConvert.SerializeObject(written.Rules), JsonConvert.SerializeObject(read.Rules));
        }

        [Fact]
        public void SavedPartition_IsReadBack()
        {
            // One item of each kind: an element, a positive and a negative coefficient, and an
            // empty cell.
            Partition saved = new Partition(2, 2, 1.5, 3, new List<PartitonItem>
            {
                new PartitonItem(1, 1, "2c"), new PartitonItem(1, 2, PartitonItem.Coefficients.Positive),
                new PartitonItem(2, 1, PartitonItem.Coefficients.Negative), new PartitonItem(2, 2)
            });
            string path = Path.GetTempFileName();

            JsonWorker.SavePartition(saved, path);
            Partition read = JsonWorker.LoadPartition(path);

            Assert.Equal(JsonConvert.SerializeObject(saved), JsonConvert.SerializeObject(read));
        }

        [Fact]
        public void PartitionFitsStructure_WhenEveryNamedElementBelongsToIt()
        {
            Partition known = new Partition(1, 2, 0.75, 0, new List<PartitonItem> { new PartitonItem(1, 1, "2d"), new PartitonItem(1, 2) });
            // Only named elements are checked: 2d belongs to cernobila500, Xx doesn't, and the
            // empty second cell doesn't make known fail.
            Partition unknown = new Partition(1, 2, 0.75, 0, new List<PartitonItem> { new PartitonItem(1, 1, "2d"), new PartitonItem(1, 2, "Xx") });

            // The partition handed in is checked, whatever the current one is.
            DataService.Instance.SetPartition(known);
            Assert.False(DataService.Instance.IsPartitionValidToStructue(unknown));
            DataService.Instance.SetPartition(unknown);
            Assert.True(DataService.Instance.IsPartitionValidToStructue(known));
        }

        [Fact]
        public void UnreadableFiles_GiveEmptyStructureAndNoPartition()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "{ \"RowsCount\": ");

            // A random name in the temp folder refers to no file, yet the result is still a
            // Structure with no name and empty element and rule lists.
            Structure structure = JsonWorker.LoadStructure(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json"));

            Assert.Null(structure.Name);
            Assert.Empty(structure.Elements);
            Assert.Empty(structure.Rules);
            // The cut-off JSON yields null rather than an exception.
            Assert.Null(JsonWorker.LoadPartition(path));
        }
    }
}
