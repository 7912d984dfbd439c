/*
 * Reads a structure definition and a partition from JSON files into domain objects, and writes a
 * partition back out as JSON. Both loaders parse the text into a dynamic Json.NET tree and read
 * each named property by hand, logging every step to the console. The partition loader also checks
 * its result against whatever structure DataService.Instance currently holds. When loading fails,
 * the structure loader returns an empty placeholder and the partition loader returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;


namespace Structures.Helpers
{
    public static class JsonWorker
    {

        /// <summary>
        /// Any exception thrown while opening, parsing or converting the file is caught and logged.
        /// The caller then gets a placeholder Structure instead of an exception, so it must look at
        /// the name or the lists to tell whether the load worked.
        /// </summary>
        public static Objects.Structure LoadStructure(string filePath)
        {
            Console.WriteLine("Načítám JSON se strukturou");
            try
            {
                // The using block closes the reader on the normal return and when an exception
                // leaves the block.
                using (StreamReader r = new StreamReader(filePath))
                {
                    string json = r.ReadToEnd();
                    // With no target type, DeserializeObject returns a token tree. Dynamic member
                    // access then looks up JSON properties by exact name. Each assignment to a
                    // typed local converts the value, so a missing or ill-typed property throws
                    // inside the try.
                    dynamic array = JsonConvert.DeserializeObject(json);

                    Console.WriteLine("Načítám Název struktury.");
                    string name = array.Name;
                    Console.WriteLine("Název: " + name);               

                    Console.WriteLine("Načítám rozměry obrázků.");
                    int elementHeight = array.ElementHeight;
                    int elementWidth = array.ElementWidth;
                    Console.WriteLine($"Rozměry obrázků: {elementHeight}x {elementWidth}");

                    Console.WriteLine("Načítám pravidla");
                    List<Objects.Rule> rules = new List<Objects.Rule>();

                    Console.WriteLine("Počet pravidel: " + array.Rules.Count);
                    // Rules must be a JSON array. Each entry is copied in file order into an
                    // Objects.Rule built from its Number and its two continuation flags.
                    for (int i = 0; i < array.Rules.Count; i++)
                    {
                        int ruleNum = array.Rules[i].Number;
                        bool colorContinue = array.Rules[i].ColorContinue;
                        bool shapeContinue = array.Rules[i].ShapeContinue;

                        Console.WriteLine($"Pravidlo č. {ruleNum}: navazuje barva: {colorContinue}, " +
                            $"navazuje tvar: {shapeContinue}.");

                        var rule = new Objects.Rule(ruleNum, colorContinue, shapeContinue);
                        rules.Add(rule);
                    }
                    dynamic arrayElements = array.Elements;
                    List<Objects.Element> elements = new List<Objects.Element>();

                    Console.WriteLine("Načítám Elementy.");
                    Console.WriteLine("Počet elementu: " + array.Elements.Count);
                    // Every element needs all four edges, each with Color and Shape. If any one of
                    // them is absent, the dynamic lookup or conversion throws and the whole load
                    // falls back to the placeholder.
                    for (int i = 0; i < array.Elements.Count; i++)
                    {
                        string elementName = arrayElements[i].Name;
                        int group = arrayElements[i].Group;
                        string imagePath = arrayElements[i].ImagePath;
                        // The JSON value is converted into the Colors enum on assignment. A value
                        // that cannot be converted throws here.
                        Objects.EdgeProperty.Colors northColor = arrayElements[i].North.Color;
                        bool northShape = arrayElements[i].North.Shape;
                        Objects.EdgeProperty.Colors eastColor = arrayElements[i].East.Color;
                        bool eastShape = arrayElements[i].East.Shape;
                        Objects.EdgeProperty.Colors southColor = arrayElements[i].South.Color;
                        bool southShape = arrayElements[i].South.Shape;
                        Objects.EdgeProperty.Colors westColor = arrayElements[i].West.Color;
                        bool westShape = arrayElements[i].West.Shape;
                        // The edges are passed in north, east, south, west order to match the
                        // constructor's parameters. Swapping any two would attach the colour and
                        // shape to the wrong side.
                        var element = new Objects.Element(elementName,
                                                            group,
                                                            imagePath,
                                                            new Objects.EdgeProperty(northColor, northShape),
                                                            new Objects.EdgeProperty(eastColor, eastShape),
                                                            new Objects.EdgeProperty(southColor, southShape),
                                                            new Objects.EdgeProperty(westColor, westShape)
                                                          );
                        elements.Add(element);
                    }

                    foreach (var item in elements)
                    {
                        Console.WriteLine("Element: " + item.Name);
                    }
                    return new Objects.Structure(name, elementHeight, elementWidth, elements, rules);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // The placeholder has a null name, 1x1 element size and empty element and rule
                // lists.
                return new Objects.Structure(null, 1, 1,new List<Objects.Element>(),new List<Objects.Rule>());
            }
        }

        /// <summary>
        /// Returns null in two cases. A validation mismatch shows a message box, while an exception
        /// is only written to the console, so the user sees nothing in that case.
        /// </summary>
        public static Objects.Partition LoadPartition(string filePath)
        { 
            try
            {
                Console.WriteLine("Načítám JSON s partiturou");
                using (StreamReader r = new StreamReader(filePath))
                {
                    string json = r.ReadToEnd();
                    dynamic array = JsonConvert.DeserializeObject(json);

                    Console.WriteLine("Načítám partituru");

                    Console.WriteLine("Načítám Počet radku.");
                    int rowsCount = array.RowsCount;
                    Console.WriteLine("Počet radku: " + rowsCount);

                    Console.WriteLine("Načítám Počet sloupcu.");
                    int columnCount = array.ColumnsCount;
                    Console.WriteLine("Počet sloupcu: " + columnCount);

                    Console.WriteLine("Načítám koeficient.");
                    double coefficient = array.Coefficient;
                    Console.WriteLine("Koeficient:  " + coefficient);

                    Console.WriteLine("Načítám zvolené pravidlo.");
                    int selectedRule = array.SelectedRule;
                    Console.WriteLine("Zvolené pravidlo:  " + selectedRule);               


                    List<Objects.PartitonItem> items = new List<Objects.PartitonItem>();

                    Console.WriteLine("Načítám položky zadání");
                    int itemsCount = array.Items.Count;
                    Console.WriteLine("Počet polozek: " + itemsCount);

                    for (int i = 0; i < itemsCount; i++)
                    {
                        int itemRow = array.Items[i].Row;
                        int itemColumn = array.Items[i].Column;
                        string elementName = array.Items[i].ElementName;
                        // The coefficient is read for every item, even when an element name later
                        // takes priority over it.
                        Objects.PartitonItem.Coefficients itemCoef = array.Items[i].Coefficient;
                        // An element name wins over a coefficient. For example, an item with
                        // ElementName "A" and Coefficient Positive becomes an element item and the
                        // coefficient is dropped. An item with no name and a Negative coefficient
                        // becomes a coefficient item. Anything else becomes an empty item that has
                        // only its row and column.
                        if (elementName != null)
                        {
                            items.Add(new Objects.PartitonItem(itemRow, itemColumn, elementName));
                        }
                        else if (itemCoef == Objects.PartitonItem.Coefficients.Positive || itemCoef == Objects.PartitonItem.Coefficients.Negative)
                        {
                            items.Add(new Objects.PartitonItem(itemRow, itemColumn, itemCoef));
                        }
                        else
                        {

                            items.Add(new Objects.PartitonItem(itemRow, itemColumn));
                        }
                        // Logs the raw values that were read, including a coefficient the branch
                        // above may have ignored.
                        Console.WriteLine($"Položka partitury: řádek: {itemRow}, sloupec: {itemColumn}, název elementu: {elementName}, koeficient: {itemCoef}");
                    }
                    var partiton = new Objects.Partition(rowsCount, columnCount, coefficient, selectedRule, items);
                    // The partition just read is checked against the current structure. On a
                    // mismatch the user sees a message box and null is returned.
                    // Callers must treat null as "nothing loaded".
                    if (DataService.Instance.IsPartitionValidToStructue(partiton))
                    {
                        return partiton;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Partitura neodpovídá načtené struktuře.");
                        return null;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            return null;
        }

        /// <summary>
        /// Serializes the partition with default Json.NET settings. LoadPartition can read the file
        /// back only if the serialized property names match the ones it looks up: RowsCount,
        /// ColumnsCount, Coefficient, SelectedRule and Items. Exceptions are not caught here and
        /// reach the caller.
        /// </summary>
        public static void SavePartition(Objects.Partition partition, string fileName)
        {
            var json = JsonConvert.SerializeObject(partition);
            // StreamWriter creates or overwrites the file. The using block flushes and closes it,
            // so the JSON is fully written before the method returns.
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                sw.Write(json);
            }
        }
    }
}
