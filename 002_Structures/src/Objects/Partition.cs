/*
 * Describes a grid of RowsCount by ColumnsCount cells as a flat list of PartitonItem objects, plus
 * a coefficient and a selected rule number. It can build a default grid from the counts or copy an
 * existing partition.
 */
using System.Collections.Generic;


namespace Structures.Objects
{
    public class Partition
    {
        public Partition(int rowsCount, int columnsCount, double coefficient, int selectedRule,
            List<PartitonItem> items)
        {
            RowsCount = rowsCount;
            ColumnsCount = columnsCount;
            Coefficient = coefficient;
            SelectedRule = selectedRule;
            Items = items;

            // Only an empty list is filled, so a list loaded with items is kept as it is. The fill
            // adds items to the caller's own list and uses 1-based indexes in row-major order: 2
            // rows and 3 columns give (1,1), (1,2), (1,3), (2,1), (2,2), (2,3).
            if (items.Count == 0)
            {
                for (int i = 1; i <= RowsCount; i++)
                    for (int j = 1; j <= ColumnsCount; j++)
                        Items.Add(new PartitonItem(i, j));
            }
        }

        public Partition(Partition partition)
        {
            ColumnsCount = partition.ColumnsCount;
            RowsCount = partition.RowsCount;
            Coefficient = partition.Coefficient;
            SelectedRule = partition.SelectedRule;
            // The copy has its own list, but the PartitonItem objects in it are shared, so editing
            // a cell through one partition also changes the other.
            Items = new List<PartitonItem>(partition.Items);
        }

        public int ColumnsCount { get; set; }

        public int RowsCount { get; set; }

        public double Coefficient { get; set; }

        public int SelectedRule { get; set; }

        public List<PartitonItem> Items { get; set; }
    }
}
