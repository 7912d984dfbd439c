/*
 * Fills each empty cell of a row-by-column partition with a named element taken from a structure,
 * both read through DataService.Instance, and logs each step of the reasoning to the console.
 * Start walks the grid in snake order and calls PutElement for each cell. PutElement leaves filled
 * cells alone and otherwise chains four steps: collect the facing edges of the direct neighbours,
 * derive a target group from the averaged groups of nearby placed elements plus the cell's
 * coefficient, narrow that group by the selected color and shape rule, then pick one element at
 * random. Because each choice reads cells placed earlier, the fill order shapes the result.
 */
using Structures.Objects;
using System;
using System.Collections.Generic;

namespace Structures.Helpers
{
    /// <summary>
    /// Static, and stateless apart from the shared random generator; all grid, element, rule and
    /// limit data comes from DataService.Instance on every access. The fill builds on itself only
    /// if GetPartition returns the same Items list on each call, because cells written by
    /// PutElement are read back as neighbours by later cells.
    /// </summary>
    internal static class Algorithm
    {
        /// <summary>
        /// One generator for the whole run, so cells filled within the same clock tick do not
        /// repeat the same seed and the same pick.
        /// </summary>
        private static readonly Random rnd = new Random();

        /// <summary>
        /// Draws the grid as a table: a header of 1-based column numbers, then one line per row
        /// that starts with the row number and a tab. Each cell shows its bracketed element name, a
        /// + or - marker for an empty cell with a positive or negative coefficient, or blank
        /// brackets. Start calls it once, after every cell has been visited.
        /// </summary>
        private static void PrintMesh()
        { 
            Console.WriteLine("\r\n");
            // Seven spaces of padding so the column numbers sit roughly above the cells, which
            // begin after the row number and a tab.
            Console.Write("       ");

            // Column labels are printed as c + 1 because this loop counts from 0 while cells are
            // numbered from 1, so column 0 gets label 1.
            for (int c = 0; c < DataService.Instance.GetPartition().ColumnsCount; c++)
            {
                Console.Write("  " + (c + 1) + "  ");
            }

            Console.Write("\r\n\r\n");

            // Rows and columns run 1..RowsCount and 1..ColumnsCount inclusive, matching the Row
            // and Column values stored in the partition items.
            for (int r = 1; r < DataService.Instance.GetPartition().RowsCount + 1; r++)
            {
                Console.Write(r + "\t");

                for (int c = 1; c < DataService.Instance.GetPartition().ColumnsCount + 1; c++)
                {
                    // Every position in the grid must have an item here, because the result is
                    // dereferenced without a null check.
                    PartitonItem item = DataService.Instance.GetPartition().Items.Find(e => e.Row == r & e.Column == c);

                    // A placed element hides the coefficient marker, so the coefficient is shown
                    // only while the cell is still empty.
                    if (item.ElementName != null)
                    {
                        Console.Write("[" + item.ElementName + "] ");
                    }
                    else
                    {
                        // The outer test groups the two signed cases, so any other coefficient
                        // value falls through to blank brackets.
                        if (item.Coefficient == PartitonItem.Coefficients.Positive || item.Coefficient == PartitonItem.Coefficients.Negative)
                        {
                            if (item.Coefficient == PartitonItem.Coefficients.Positive)
                            {
                                Console.Write("[+ ] ");
                            }
                            if (item.Coefficient == PartitonItem.Coefficients.Negative)
                            {
                                Console.Write("[- ] ");
                            }
                        }
                        else
                        {
                            Console.Write("[  ] ");
                        }
                    }
                }

                Console.WriteLine();
            }
        }

        /// <summary>
        /// Entry point: visits every cell once, places elements, prints the final mesh, then
        /// reports completion to DataService. The visiting order matters because each placement
        /// reads neighbours placed before it.
        /// </summary>
        public static void Start()
        {
            for (int r = 1; r < DataService.Instance.GetPartition().RowsCount + 1; r++)
            {
                // Rows alternate direction, odd rows left to right and even rows right to left.
                // Apart from the first cell of each row, the cell just filled is therefore a
                // direct east or west neighbour of the next one, and the row above is complete. In
                // a 3×3 grid the order is (1,1), (1,2), (1,3), (2,3), (2,2), (2,1), (3,1), (3,2),
                // (3,3).
                if (r % 2 == 0)
                {
                    // Counts down from ColumnsCount to 1 inclusive.
                    for (int c = DataService.Instance.GetPartition().ColumnsCount; c >= 1; c--)
                    {
                        PutElement(r, c);
                    }
                }
                else
                {
                    // Counts up from 1 to ColumnsCount inclusive; the + 1 puts the last column
                    // inside the range.
                    for (int c = 1; c < DataService.Instance.GetPartition().ColumnsCount + 1; c++)
                    {
                        PutElement(r, c);
                    }
                }

                Console.WriteLine();
            }

            // Printed only after all rows, so the mesh shows the final state of the grid.
            PrintMesh();

            // The flag goes true only after every cell has been visited and the mesh printed;
            // nothing in this class sets it back to false.
            DataService.Instance.SetAlgorithmFinished(true);
        }

        /// <summary>
        /// Returns the group number of every placed element within a square window of radius level
        /// around (row, column), one entry per placed cell. A group that appears several times is
        /// counted that many times. Cells outside the grid or still empty add nothing. The list
        /// feeds CountAverage.
        /// </summary>
        private static List<int> FindNeighboursGroups(int row, int column, int level)
        {
            List<int> neighboursGroups = new List<int>();

            // Both ranges run from position - level to position + level inclusive: level 1 covers
            // a 3×3 block, level 2 a 5×5 block and level 5 an 11×11 block. For cell (1,1) at level
            // 1, rows 0..2 and columns 0..2 are scanned, and positions outside the grid simply
            // find no item.
            for (int r = row - level; r < row + level + 1; r++)
            {
                for (int c = column - level; c < column + level + 1; c++)
                {
                    if (r == 0 && c == 0)
                    {

                    }
                    else
                    {
                        // Find yields null for positions outside the grid, and the next check
                        // filters those out.
                        PartitonItem item = DataService.Instance.GetPartition().Items.Find(x => x.Row == r & x.Column == c );

                        // Empty cells are skipped, including the target cell itself, since
                        // PutElement only computes a group for a cell whose ElementName is null.
                        if (item != null && item.ElementName != null)
                        {
                            // Looks up the placed element by name in the structure to read its
                            // group; the name stored in the cell must exist among the structure's
                            // elements.
                            neighboursGroups.Add(DataService.Instance.GetStructure().Elements.Find(x => x.Name == item.ElementName).Group);
                        }
                    }
                }
            }

            return neighboursGroups;
        }

        /// <summary>
        /// Arithmetic mean of the neighbour groups as a double. For groups [2, 3, 3] it returns 8/3
        /// ≈ 2.667; for [1, 2] it returns 1.5.
        /// </summary>
        private static double CountAverage(List<int> neighboursGroups)
        {
            int sum = 0;
            int itemCount = 0;

            foreach (var item in neighboursGroups)
            {
                sum += item;
                itemCount++;
            }

            // An empty list returns 0, and so does a list whose values sum to 0. A cell with no
            // placed elements nearby therefore starts from 0 before the coefficient is added.
            if (sum == 0 || itemCount == 0)
            {
                return 0;
            }

            Console.WriteLine("Pocitam prumer: " + sum + "/" + itemCount + " = " + (double)sum / (double)itemCount);

            // Casting both operands keeps the fraction; integer division would turn 3/2 into 1 and
            // hide the .5 case that GetGroupNumberToSelectElement looks for.
            return (double)sum / (double)itemCount;
        }

        /// <summary>
        /// Turns the cell's coefficient marker into a signed offset: the partition-wide Coefficient
        /// for Positive, its negation for Negative, and 0 otherwise. The cell must exist in Items,
        /// since the found item is dereferenced directly.
        /// </summary>
        private static double CheckCoefficient(int row, int column)
        {
            // One magnitude is shared by all cells; the per-cell marker only chooses its sign.
            double coefficient = DataService.Instance.GetPartition().Coefficient;
            PartitonItem item = DataService.Instance.GetPartition().Items.Find(x => x.Row == row & x.Column == column);

            if (item.Coefficient == PartitonItem.Coefficients.Positive)
            {
                Console.WriteLine("Bunka ma kladny koeficient");

                // Example: with Coefficient 1.0, a positive cell whose neighbours average 2.5 ends
                // at 3.5.
                return coefficient;
            }
            else
            {
                if (item.Coefficient == PartitonItem.Coefficients.Negative)
                {
                    Console.WriteLine("Bunka ma zaporny koeficient");

                    return -coefficient;
                }
                else
                {
                    Console.WriteLine("Bunka nema koeficient");

                    // Cells without a marker keep the plain neighbour average.
                    return 0;
                }
            }
        }

        /// <summary>
        /// Combines the neighbour average over the given window with the cell's coefficient offset,
        /// and returns it paired with the level used. The offset is the same at every level, so
        /// widening the window changes only the average part.
        /// </summary>
        private static Tuple<double, int> GetAverage(int row, int column, int level)
        {
            double average = (CountAverage(FindNeighboursGroups(row, column, level)));
            // Example: neighbours [2, 3] average 2.5; a negative cell with Coefficient 1.0 drops
            // to 1.5, which still ends in .5 and so triggers widening in the caller.
            average += CheckCoefficient(row, column);

            // Item2 carries the level back, so the caller's widening loop knows which window
            // produced Item1.
            return new Tuple<double, int>(average, level);
        }

        /// <summary>
        /// Maps an adjusted average to a usable group number. It rounds to the nearest integer with
        /// ties going to the even value, then clamps the result into 1..GetMaxGroupNumber().
        /// </summary>
        private static int RoundResult(double average)
        {
            // MidpointRounding.ToEven sends 0.5 to 0, 1.5 to 2, 2.5 to 2 and 3.5 to 4, so a .5
            // result can go up or down depending on parity.
            double result = Math.Round(average, 0, MidpointRounding.ToEven);
            int maxGroupNumber = DataService.Instance.GetMaxGroupNumber();

            // Results below 1, such as 0 for a cell with no placed neighbours and no coefficient,
            // become group 1. This test comes first, so 1 is returned even if the maximum group
            // number is lower.
            if (result < 1)
            {
                return 1;
            }
            else
            {
                // With a maximum group of 5, an average of 6.2 rounds to 6 and is cut back to 5.
                if (result > maxGroupNumber)
                {
                    return maxGroupNumber;
                }
                else
                {
                    // result is already a whole number here, so the conversion loses nothing.
                    return Convert.ToInt32(result);
                }
            }
        }

        /// <summary>
        /// Chooses the target group for a cell. It starts from the 3×3 window and, while the
        /// adjusted average sits exactly on .5 and is below 4, widens the window by one ring, up to
        /// level 5. Each wider window brings in more placed elements, which can break the tie
        /// before rounding.
        /// </summary>
        private static int GetGroupNumberToSelectElement(int row, int column)
        {
            int level = 1;
            // The first attempt always uses level 1, the 3×3 window.
            Tuple<double, int> tuple = GetAverage(row, column, level);
            double average = tuple.Item1;

            Console.WriteLine("Prumer po aplikaci koeficientu = " + average);

            // The loop has three exits. An average of 4 or more is rounded as it stands (4.5 goes
            // to 4), a fraction other than .5 ends the search, and level 5 is the widest window.
            // In C# the remainder keeps the sign of the dividend, so a negative average such as
            // -0.5 gives -0.5 here and is not widened. Trace: level 1 gives 2.5, level 2 gives
            // 2.25, the loop stops and 2.25 rounds to 2.
            while (average < 4 && average % 1 == 0.5 && level < 5)
            {
                Console.WriteLine("Prumer konci na .5 - hledam sirsi okoli.");

                // Asks for the next ring; level is then taken from the returned tuple, which
                // equals level + 1.
                tuple = GetAverage(row, column, level + 1);
                level = tuple.Item2;
                average = tuple.Item1;

                Console.WriteLine("Prumer po aplikaci koeficientu = " + average);
            }

            // Rounds the last computed average, which comes from the widest window tried. If level
            // 5 still gives 2.5, ToEven returns 2.
            Console.WriteLine("Vysledek po zaokrouhleni = " + RoundResult(tuple.Item1));

            return RoundResult(tuple.Item1);
        }
        /// <summary>
        /// Collects a side tag and the facing edge for each of the four direct neighbours that
        /// holds a placed element. Each side is tried on its own, and a neighbour that is outside
        /// the grid or still empty is only logged as missing. Returns zero to four entries in N, E,
        /// S, W order, which FindItemsToFit unpacks by tag.
        /// </summary>
        private static List<Tuple<string,EdgeProperty>> FindNeighboursElementsEdgeProperties(int row, int column)
        {
            List<Tuple<string, EdgeProperty>> neighboursElementsEdgeProperties = new List<Tuple<string, EdgeProperty>>();

            Element north;
            // The try/catch is what detects absence. Outside the grid the inner Find returns null,
            // and reading ElementName throws. For an empty cell the outer Find searches for an
            // element named null, normally finds none, and north.Name throws. Either way the entry
            // is not added.
            try
            {
                // The cell above is row - 1; its South edge is the one touching this cell, so that
                // edge is recorded under N.
                north = DataService.Instance.GetStructure().Elements.Find(x => x.Name == DataService.Instance.GetPartition().Items.Find(y => y.Row == row - 1 & y.Column == column).ElementName);
                Console.WriteLine("Bunka ma na severu jako souseda: " + north.Name);
                neighboursElementsEdgeProperties.Add(new Tuple<string, EdgeProperty>("N", north.South));
            }
            catch(Exception)
            {
                Console.WriteLine("Bunka nema severniho souseda.");
            }

            Element east;
            try
            {
                // The cell to the right is column + 1; its West edge faces this cell and is stored
                // under E.
                east = DataService.Instance.GetStructure().Elements.Find(x => x.Name == DataService.Instance.GetPartition().Items.Find(y => y.Row == row & y.Column == column + 1).ElementName);
                Console.WriteLine("Bunka ma na vychode jako souseda: " + east.Name);
                neighboursElementsEdgeProperties.Add(new Tuple<string, EdgeProperty>("E", east.West));
            }
            catch
            {
                Console.WriteLine("Bunka nema vychodniho souseda.");
            }

            Element south;
            try
            {
                // The cell below is row + 1; its North edge faces this cell and is stored under S.
                south = DataService.Instance.GetStructure().Elements.Find(x => x.Name == DataService.Instance.GetPartition().Items.Find(y => y.Row == row + 1 & y.Column == column).ElementName);
                Console.WriteLine("Bunka ma na jihu jako souseda: " + south.Name);
                neighboursElementsEdgeProperties.Add(new Tuple<string, EdgeProperty>("S", south.North));
            }
            catch
            {
                Console.WriteLine("Bunka nema jizniho souseda.");
            }

            Element west;
            try
            {
                // The cell to the left is column - 1; its East edge faces this cell and is stored
                // under W.
                west = DataService.Instance.GetStructure().Elements.Find(x => x.Name == DataService.Instance.GetPartition().Items.Find(y => y.Row == row & y.Column == column - 1).ElementName);
                Console.WriteLine("Bunka ma na zapade jako souseda: " + west.Name);
                neighboursElementsEdgeProperties.Add(new Tuple<string, EdgeProperty>("W", west.East));
            }
            catch
            {
                Console.WriteLine("Bunka nema zapadniho souseda.");
            }


            Console.WriteLine("Krajni vlastnosti sousednich prvku:");
            // Logs each collected entry's tag, color and shape.
            foreach (Tuple<string, EdgeProperty> item in neighboursElementsEdgeProperties)
            {
                Console.WriteLine(item.Item1 + ", barva: " + item.Item2.Color + ", tvar: " + item.Item2.Shape);
            }

            // In Start's snake order, the placed neighbours are the row above and the cell just
            // filled, unless other cells already held an element before the run.
            return neighboursElementsEdgeProperties;
        }

        /// <summary>
        /// Returns the elements of the given group whose edges suit the placed neighbours under the
        /// selected rule. Color and shape are filtered into two separate lists. Each filter first
        /// requires every known side to pass and, if that leaves nothing, accepts any one side. The
        /// two lists are then merged, falling back to the whole group when no candidate survives.
        /// </summary>
        private static List<Element> FindItemsToFit(List<Tuple<string,EdgeProperty>> neighboursEdgesProperties, int group)
        {
            List<Element> itemsToFit = new List<Element>();
            List<Element> itemsToFitByColor = new List<Element>();
            List<Element> itemsToFitByShape = new List<Element>();

            // With no placed neighbours, every element of the group qualifies. None of the count
            // branches below match, so both filtered lists stay empty and this list is kept
            // through the merge.
            if (neighboursEdgesProperties.Count == 0)
            {
                itemsToFit = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group);
            }

            // Sides without a neighbour stay null; the count branches below rely on that to know
            // which sides to compare.
            EdgeProperty north = null;
            EdgeProperty east = null;
            EdgeProperty south = null;
            EdgeProperty west = null;
            // Tags are unique because FindNeighboursElementsEdgeProperties adds each side at most
            // once, so each variable is set at most once.
            foreach (Tuple<string, EdgeProperty> item in neighboursEdgesProperties)
            {
                if(item.Item1 == "N")
                {
                    north = item.Item2;
                }
                if (item.Item1 == "E")
                {
                    east = item.Item2;
                }
                if (item.Item1 == "S")
                {
                    south = item.Item2;
                }
                if (item.Item1 == "W")
                {
                    west = item.Item2;
                }
            }

            // Both flags come from the rule whose Number equals the partition's SelectedRule, and
            // that rule must exist even when there are no neighbours. True means an edge must
            // continue the neighbour's property; false means it must differ from it.
            bool rulesColor = DataService.Instance.GetStructure().Rules.Find(x => x.Number == DataService.Instance.GetPartition().SelectedRule).ColorContinue;
            bool rulesShape = DataService.Instance.GetStructure().Rules.Find(x => x.Number == DataService.Instance.GetPartition().SelectedRule).ShapeContinue;

            // Continue mode: a candidate's edge on a given side must have the same color as the
            // neighbour's facing edge. For example, the candidate's North edge is compared with
            // the north neighbour's South edge.
            if (rulesColor == true)
            {
                // With all four sides known, the filter first demands a match on all four. If no
                // element of the group has that, it accepts any element matching on at least one
                // side.
                if (neighboursEdgesProperties.Count == 4)
                {
                    itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Color == north.Color && x.East.Color == east.Color && x.South.Color == south.Color && x.West.Color == west.Color);
                    if(itemsToFitByColor.Count == 0)
                    {
                        // Relaxed form: one known side with a matching color is enough.
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Color == north.Color || x.East.Color == east.Color || x.South.Color == south.Color || x.West.Color == west.Color));
                    }
                }
                // With three neighbours, exactly one side is null, so exactly one of these four
                // blocks runs. It compares the other three sides, with the same all-then-any
                // fallback.
                if (neighboursEdgesProperties.Count == 3)
                {
                    if (north == null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.East.Color == east.Color && x.South.Color == south.Color && x.West.Color == west.Color);
                        if (itemsToFitByColor.Count == 0)
                        {
                            itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.East.Color == east.Color || x.South.Color == south.Color || x.West.Color == west.Color));
                        }
                    }
                    if (east == null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Color == north.Color && x.South.Color == south.Color && x.West.Color == west.Color);
                        if (itemsToFitByColor.Count == 0)
                        {
                            itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Color == north.Color || x.South.Color == south.Color || x.West.Color == west.Color));
                        }
                    }
                    if (south == null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Color == north.Color && x.East.Color == east.Color && x.West.Color == west.Color);
                        if (itemsToFitByColor.Count == 0)
                        {
                            itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Color == north.Color || x.East.Color == east.Color || x.West.Color == west.Color));
                        }
                    }
                    if (west == null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Color == north.Color && x.East.Color == east.Color && x.South.Color == south.Color);
                        if (itemsToFitByColor.Count == 0)
                        {
                            itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Color == north.Color || x.East.Color == east.Color || x.South.Color == south.Color));
                        }
                    }
                }
                // With two neighbours, exactly one of the six pairs has both sides set, so exactly
                // one block runs.
                if (neighboursEdgesProperties.Count == 2)
                {
                    if (north != null && east != null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Color == north.Color && x.East.Color == east.Color);
                        if(itemsToFitByColor.Count == 0)
                        {
                            itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Color == north.Color || x.East.Color == east.Color));
                        }
                    }
                    if (north != null && south != null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Color == north.Color && x.South.Color == south.Color);
                        if (itemsToFitByColor.Count == 0)
                        {
                            itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Color == north.Color || x.South.Color == south.Color));
                        }
                    }
                    if (north != null && west != null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Color == north.Color && x.West.Color == west.Color);
                        if (itemsToFitByColor.Count == 0)
                        {
                            itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Color == north.Color || x.West.Color == west.Color));
                        }
                    }
                    if (east != null && south != null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.East.Color == east.Color && x.South.Color == south.Color);
                        if (itemsToFitByColor.Count == 0)
                        {
                            itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.East.Color == east.Color || x.South.Color == south.Color));
                        }
                    }
                    if (east != null && west != null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.East.Color == east.Color && x.West.Color == west.Color);
                        if (itemsToFitByColor.Count == 0)
                        {
                            itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.East.Color == east.Color || x.West.Color == west.Color));
                        }
                    }
                    if (south != null && west != null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.South.Color == south.Color && x.West.Color == west.Color);
                        if (itemsToFitByColor.Count == 0)
                        {
                            itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.South.Color == south.Color || x.West.Color == west.Color));
                        }
                    }
                }
                // With one neighbour there is a single comparison, where all-sides and any-side
                // are the same. There is no fallback, so the list may stay empty.
                if (neighboursEdgesProperties.Count == 1)
                {
                    if (north != null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Color == north.Color);
                    }
                    if (east != null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.East.Color == east.Color);
                    }
                    if (south != null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.South.Color == south.Color);
                    }
                    if (west != null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.West.Color == west.Color);
                    }
                }
            }


            // Contrast mode mirrors the blocks above with !=: a candidate's edge must differ in
            // color from the neighbour's facing edge.
            if (rulesColor == false)
            {
                if (neighboursEdgesProperties.Count == 4)
                {
                    // Strict form: the color differs on every known side. The fallback below
                    // accepts a difference on at least one side.
                    itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Color != north.Color && x.East.Color != east.Color && x.South.Color != south.Color && x.West.Color != west.Color);
                    if (itemsToFitByColor.Count == 0)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Color != north.Color || x.East.Color != east.Color || x.South.Color != south.Color || x.West.Color != west.Color));
                    }
                }
                if (neighboursEdgesProperties.Count == 3)
                {
                    if (north == null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.East.Color != east.Color && x.South.Color != south.Color && x.West.Color != west.Color);
                        if (itemsToFitByColor.Count == 0)
                        {
                            itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.East.Color != east.Color || x.South.Color != south.Color || x.West.Color != west.Color));
                        }
                    }
                    if (east == null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Color != north.Color && x.South.Color != south.Color && x.West.Color != west.Color);
                        if (itemsToFitByColor.Count == 0)
                        {
                            itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Color != north.Color || x.South.Color != south.Color || x.West.Color != west.Color));
                        }
                    }
                    if (south == null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group  && x.North.Color != north.Color && x.East.Color != east.Color && x.West.Color != west.Color);
                        if (itemsToFitByColor.Count == 0)
                        {
                            itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Color != north.Color || x.East.Color != east.Color || x.West.Color != west.Color));
                        }
                    }
                    if (west == null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Color != north.Color && x.East.Color != east.Color && x.South.Color != south.Color);
                        if (itemsToFitByColor.Count == 0)
                        {
                            itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Color != north.Color || x.East.Color != east.Color || x.South.Color != south.Color));
                        }
                    }
                }
                if (neighboursEdgesProperties.Count == 2)
                {
                    if (north != null && east != null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Color != north.Color && x.East.Color != east.Color);
                        if (itemsToFitByColor.Count == 0)
                        {
                            itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Color != north.Color || x.East.Color != east.Color));
                        }
                    }
                    if (north != null && south != null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Color != north.Color && x.South.Color != south.Color);
                        if (itemsToFitByColor.Count == 0)
                        {
                            itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Color != north.Color || x.South.Color != south.Color));
                        }
                    }
                    if (north != null && west != null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Color != north.Color && x.West.Color != west.Color);
                        if (itemsToFitByColor.Count == 0)
                        {
                            itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Color != north.Color || x.West.Color != west.Color));
                        }
                    }
                    if (east != null && south != null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.East.Color != east.Color && x.South.Color != south.Color);
                        if (itemsToFitByColor.Count == 0)
                        {
                            itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.East.Color != east.Color || x.South.Color != south.Color));
                        }
                    }
                    if (east != null && west != null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.East.Color != east.Color && x.West.Color != west.Color);
                        if (itemsToFitByColor.Count == 0)
                        {
                            itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.East.Color != east.Color || x.West.Color != west.Color));
                        }
                    }
                    if (south != null && west != null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.South.Color != south.Color && x.West.Color != west.Color);
                        if (itemsToFitByColor.Count == 0)
                        {
                            itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.South.Color != south.Color || x.West.Color != west.Color));
                        }
                    }
                }
                if (neighboursEdgesProperties.Count == 1)
                {
                    if (north != null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Color != north.Color);
                    }
                    if (east != null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.East.Color != east.Color);
                    }
                    if (south != null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.South.Color != south.Color);
                    }
                    if (west != null)
                    {
                        itemsToFitByColor = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.West.Color != west.Color);
                    }
                }
            }

            // Shape filtering repeats the color logic with Shape and ShapeContinue, and fills
            // itemsToFitByShape independently of the color result.
            if (rulesShape == true)
            {
                if (neighboursEdgesProperties.Count == 4)
                {
                    itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Shape == north.Shape && x.East.Shape == east.Shape && x.South.Shape == south.Shape && x.West.Shape == west.Shape);
                    if (itemsToFitByShape.Count == 0)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Shape == north.Shape || x.East.Shape == east.Shape || x.South.Shape == south.Shape || x.West.Shape == west.Shape));
                    }
                }
                if (neighboursEdgesProperties.Count == 3)
                {
                    if (north == null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.East.Shape == east.Shape && x.South.Shape == south.Shape && x.West.Shape == west.Shape);
                        if (itemsToFitByShape.Count == 0)
                        {
                            itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.East.Shape == east.Shape || x.South.Shape == south.Shape || x.West.Shape == west.Shape));
                        }
                    }
                    if (east == null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Shape == north.Shape && x.South.Shape == south.Shape && x.West.Shape == west.Shape);
                        if (itemsToFitByShape.Count == 0)
                        {
                            itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Shape == north.Shape || x.South.Shape == south.Shape || x.West.Shape == west.Shape));
                        }
                    }
                    if (south == null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Shape == north.Shape && x.East.Shape == east.Shape && x.West.Shape == west.Shape);
                        if (itemsToFitByShape.Count == 0)
                        {
                            itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Shape == north.Shape || x.East.Shape == east.Shape || x.West.Shape == west.Shape));
                        }
                    }
                    if (west == null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Shape == north.Shape && x.East.Shape == east.Shape && x.South.Shape == south.Shape);
                        if (itemsToFitByShape.Count == 0)
                        {
                            itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Shape == north.Shape || x.East.Shape == east.Shape || x.South.Shape == south.Shape));
                        }
                    }
                }
                if (neighboursEdgesProperties.Count == 2)
                {
                    if (north != null && east != null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Shape == north.Shape && x.East.Shape == east.Shape);
                        if (itemsToFitByShape.Count == 0)
                        {
                            itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Shape == north.Shape || x.East.Shape == east.Shape));
                        }
                    }
                    if (north != null && south != null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Shape == north.Shape && x.South.Shape == south.Shape);
                        if (itemsToFitByShape.Count == 0)
                        {
                            itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Shape == north.Shape || x.South.Shape == south.Shape));
                        }
                    }
                    if (north != null && west != null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Shape == north.Shape && x.West.Shape == west.Shape);
                        if (itemsToFitByShape.Count == 0)
                        {
                            itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Shape == north.Shape || x.West.Shape == west.Shape));
                        }
                    }
                    if (east != null && south != null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.East.Shape == east.Shape && x.South.Shape == south.Shape);
                        if (itemsToFitByShape.Count == 0)
                        {
                            itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.East.Shape == east.Shape || x.South.Shape == south.Shape));
                        }
                    }
                    if (east != null && west != null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.East.Shape == east.Shape && x.West.Shape == west.Shape);
                        if (itemsToFitByShape.Count == 0)
                        {
                            itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.East.Shape == east.Shape || x.West.Shape == west.Shape));
                        }
                    }
                    if (south != null && west != null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.South.Shape == south.Shape && x.West.Shape == west.Shape);
                        if (itemsToFitByShape.Count == 0)
                        {
                            itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.South.Shape == south.Shape || x.West.Shape == west.Shape));
                        }
                    }
                }
                if (neighboursEdgesProperties.Count == 1)
                {
                    if (north != null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Shape == north.Shape);
                    }
                    if (east != null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.East.Shape == east.Shape);
                    }
                    if (south != null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.South.Shape == south.Shape);
                    }
                    if (west != null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.West.Shape == west.Shape);
                    }
                }
            }

            // Shape contrast mode: edges must differ in shape, with the same strict-then-relaxed
            // fallback.
            if (rulesShape == false)
            {
                if (neighboursEdgesProperties.Count == 4)
                {
                    itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Shape != north.Shape && x.East.Shape != east.Shape && x.South.Shape != south.Shape && x.West.Shape != west.Shape);
                    if (itemsToFitByShape.Count == 0)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Shape != north.Shape || x.East.Shape != east.Shape || x.South.Shape != south.Shape || x.West.Shape != west.Shape));
                    }
                }
                if (neighboursEdgesProperties.Count == 3)
                {
                    if (north == null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.East.Shape != east.Shape && x.South.Shape != south.Shape && x.West.Shape != west.Shape);
                        if (itemsToFitByShape.Count == 0)
                        {
                            itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.East.Shape != east.Shape || x.South.Shape != south.Shape || x.West.Shape != west.Shape));
                        }
                    }
                    if (east == null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Shape != north.Shape && x.South.Shape != south.Shape && x.West.Shape != west.Shape);
                        if (itemsToFitByShape.Count == 0)
                        {
                            itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Shape != north.Shape || x.South.Shape != south.Shape || x.West.Shape != west.Shape));
                        }
                    }
                    if (south == null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Shape != north.Shape && x.East.Shape != east.Shape && x.West.Shape != west.Shape);
                        if (itemsToFitByShape.Count == 0)
                        {
                            itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Shape != north.Shape || x.East.Shape != east.Shape || x.West.Shape != west.Shape));
                        }
                    }
                    if (west == null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Shape != north.Shape && x.East.Shape != east.Shape && x.South.Shape != south.Shape);
                        if (itemsToFitByShape.Count == 0)
                        {
                            itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Shape != north.Shape || x.East.Shape != east.Shape || x.South.Shape != south.Shape));
                        }
                    }
                }
                if (neighboursEdgesProperties.Count == 2)
                {
                    if (north != null && east != null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Shape != north.Shape && x.East.Shape != east.Shape);
                        if (itemsToFitByShape.Count == 0)
                        {
                            itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Shape != north.Shape || x.East.Shape != east.Shape));
                        }
                    }
                    if (north != null && south != null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Shape != north.Shape && x.South.Shape != south.Shape);
                        if (itemsToFitByShape.Count == 0)
                        {
                            itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Shape != north.Shape || x.South.Shape != south.Shape));
                        }
                    }
                    if (north != null && west != null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Shape != north.Shape && x.West.Shape != west.Shape);
                        if (itemsToFitByShape.Count == 0)
                        {
                            itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.North.Shape != north.Shape || x.West.Shape != west.Shape));
                        }
                    }
                    if (east != null && south != null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.East.Shape != east.Shape && x.South.Shape != south.Shape);
                        if (itemsToFitByShape.Count == 0)
                        {
                            itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.East.Shape != east.Shape || x.South.Shape != south.Shape));
                        }
                    }
                    if (east != null && west != null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.East.Shape != east.Shape && x.West.Shape != west.Shape);
                        if (itemsToFitByShape.Count == 0)
                        {
                            itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.East.Shape != east.Shape || x.West.Shape != west.Shape));
                        }
                    }
                    if (south != null && west != null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.South.Shape != south.Shape && x.West.Shape != west.Shape);
                        if (itemsToFitByShape.Count == 0)
                        {
                            itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && (x.South.Shape != south.Shape || x.West.Shape != west.Shape));
                        }
                    }
                }
                if (neighboursEdgesProperties.Count == 1)
                {
                    if (north != null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.North.Shape != north.Shape);
                    }
                    if (east != null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.East.Shape != east.Shape);
                    }
                    if (south != null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.South.Shape != south.Shape);
                    }
                    if (west != null)
                    {
                        itemsToFitByShape = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group && x.West.Shape != west.Shape);
                    }
                }
            }

            // Preferred result: elements that pass both filters, kept in the order of the shape
            // list. Contains compares by the element type's equality.
            foreach (var item in itemsToFitByShape)
            {
                if (itemsToFitByColor.Contains(item))
                {
                    itemsToFit.Add(item);
                }
            }

            // When shape filtering gave nothing, the color matches are taken as they are.
            if (itemsToFitByShape.Count == 0)
            {
                itemsToFit.AddRange(itemsToFitByColor);
            }

            // If nothing passed both filters, color wins: shape matches {A, B} and color matches
            // {C} give {C}. This assigns the same list object rather than a copy.
            if (itemsToFit.Count == 0)
            {
                itemsToFit = itemsToFitByColor;
            }

            // Last resort: the whole group. This also catches shape matches with no color matches
            // at all; they end up here instead of being used on their own. If the group has no
            // elements, the list stays empty.
            if (itemsToFit.Count == 0)
            {
                itemsToFit = DataService.Instance.GetStructure().Elements.FindAll(x => x.Group == group);
            }



            string colors = "Elementy vhodne k umisteni podle barvy:";
            foreach (var element in itemsToFitByColor)
            {
                colors += " " + element.Name + ",";
            }
            // Each name is appended with a trailing comma, and Remove drops the last character.
            // With an empty list, that character is the header's colon instead.
            Console.WriteLine(colors.Remove(colors.Length - 1, 1));

            string shapes = "Elementy vhodne k umisteni podle tvaru:";
            foreach (var element in itemsToFitByShape)
            {
                shapes += " " + element.Name + ",";
            }
            Console.WriteLine(shapes.Remove(shapes.Length - 1, 1));

            string elements = "Elementy vhodne k umisteni:";
            foreach (var element in itemsToFit)
            {
                elements += " " + element.Name + ",";
            }
            Console.WriteLine(elements.Remove(elements.Length - 1, 1));
            

            // The returned list is empty only when the group itself has no elements, because every
            // other path ends with candidates or with the group fallback.
            return itemsToFit;
        }

        /// <summary>
        /// Picks one element uniformly at random and returns only its name, which PutElement stores
        /// in the cell.
        /// </summary>
        private static string GetRandomElement(List<Element> elements)
        {
            // Next(n) returns a value in 0..n-1, so every index is reachable. With an empty list,
            // Next(0) returns 0 and the indexer throws.
            string randomElement = elements[rnd.Next(elements.Count)].Name;

            Console.WriteLine("Vybiram element: " + randomElement);

            return randomElement;
        }

        /// <summary>
        /// Fills one cell if it is still empty. Cells that already hold an element are left as they
        /// are, so a grid can arrive partly filled.
        /// </summary>
        private static void PutElement(int row, int column)
        {
            Console.WriteLine("\r\n\r\n\r\n");
            Console.WriteLine("Bunka [" + row + "," + column + "]");

            // The cell must exist, since the found item is dereferenced directly.
            PartitonItem partitionItem = DataService.Instance.GetPartition().Items.Find(x => x.Row == row & x.Column == column);

            if (partitionItem.ElementName == null)
            {
                // Arguments are evaluated left to right: neighbour edges first, then the target
                // group, then the filtered candidates, then the random pick. The list slot for the
                // cell is found by FindIndex and replaced with a new PartitonItem carrying the
                // chosen name, instead of changing the existing item.
                DataService.Instance.GetPartition().Items[DataService.Instance.GetPartition().Items.FindIndex(x => x.Row == row && x.Column == column)] = new PartitonItem(row, column, GetRandomElement(FindItemsToFit(FindNeighboursElementsEdgeProperties(row, column), GetGroupNumberToSelectElement(row, column))));
            }
            else
            {
                // An already-filled cell keeps its element, and it still counts as a neighbour for
                // later cells.
                Console.WriteLine("Položka zůstává beze změny.");
            }
        }
        
    }
}
