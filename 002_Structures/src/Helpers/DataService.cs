using Structures.Objects;
using System;
using System.Collections.Generic;

namespace Structures.Helpers
{
    /// <summary>
    /// Jediná instance držící stav aplikace: definici Struktury, partituru
    /// a údaje sdílené mezi oknem, algoritmem a prací s JSON soubory.
    /// </summary>
    public sealed class DataService
    {
        #region "Pole"

        /// <summary>
        /// Jediná instance služby.
        /// </summary>
        private static readonly DataService instance = new DataService();

        /// <summary>
        /// Aktuální definice Struktury.
        /// </summary>
        private Structure structure;

        /// <summary>
        /// Aktuální partitura.
        /// </summary>
        private Partition partition;

        /// <summary>
        /// Partitura uložená před během algoritmu pro návrat k ní.
        /// </summary>
        private Partition tempPartition;

        /// <summary>
        /// Názvy elementů aktuální Struktury.
        /// </summary>
        private List<String> availableElementsNames = new List<String>();

        /// <summary>
        /// Nejvyšší číslo skupiny mezi elementy aktuální Struktury.
        /// </summary>
        private Int32 maxGroupNumber;

        /// <summary>
        /// Příznak dokončení algoritmu.
        /// </summary>
        private Boolean algorithmFinished;

        /// <summary>
        /// Řádek (Item1) a sloupec (Item2) naposledy kliknuté buňky mřížky.
        /// </summary>
        private Tuple<Int32, Int32> clickedCellCoordination;

        /// <summary>
        /// Jméno naposledy uloženého obrázku.
        /// </summary>
        private String lastSavedPictureName;

        #endregion


        #region "Konstruktor"

        /// <summary>
        /// Konstruktor. Instance se získává přes <see cref="Instance"/>.
        /// </summary>
        private DataService()
        {
        }

        /// <summary>
        /// Jediná instance služby.
        /// </summary>
        public static DataService Instance
        {
            get { return instance; }
        }

        #endregion


        #region "Struktura"

        /// <summary>
        /// Nastavení aktuální definice Struktury.
        /// </summary>
        /// <param name="structure"></param>
        public void SetStructure(Structure structure)
        {
            this.structure = structure;
        }

        /// <summary>
        /// Získání aktuální definice Struktury.
        /// </summary>
        /// <returns></returns>
        public Structure GetStructure()
        {
            return structure;
        }

        /// <summary>
        /// Získání názvu aktuální Struktury.
        /// </summary>
        /// <returns></returns>
        public String GetStructureName()
        {
            return structure.Name;
        }

        /// <summary>
        /// Naplnění seznamu názvů elementů z aktuální Struktury.
        /// </summary>
        public void SetAvailableElementsNames()
        {
            availableElementsNames = structure.Elements.ConvertAll(x => x.Name);
        }

        /// <summary>
        /// Získání názvů elementů aktuální Struktury.
        /// </summary>
        /// <returns></returns>
        public List<String> GetAvailableElementsNames()
        {
            return availableElementsNames;
        }

        /// <summary>
        /// Nastavení nejvyššího čísla skupiny mezi elementy aktuální Struktury.
        /// </summary>
        public void SetMaxGroupNumber()
        {
            maxGroupNumber = 0;
            foreach (Element element in structure.Elements)
            {
                maxGroupNumber = Math.Max(maxGroupNumber, element.Group);
            }
        }

        /// <summary>
        /// Získání nejvyššího čísla skupiny.
        /// </summary>
        /// <returns></returns>
        public Int32 GetMaxGroupNumber()
        {
            return maxGroupNumber;
        }

        #endregion


        #region "Partitura"

        /// <summary>
        /// Nastavení aktuální partitury. Null (nic nenačteno) ponechá aktuální partituru.
        /// </summary>
        /// <param name="partition"></param>
        public void SetPartition(Partition partition)
        {
            if (partition != null)
            {
                this.partition = partition;
            }
        }

        /// <summary>
        /// Získání aktuální partitury.
        /// </summary>
        /// <returns></returns>
        public Partition GetPartition()
        {
            return partition;
        }

        /// <summary>
        /// Uložení partitury pro návrat k ní.
        /// </summary>
        /// <param name="partition"></param>
        public void SetTempPartition(Partition partition)
        {
            tempPartition = partition;
        }

        /// <summary>
        /// Získání partitury uložené před během algoritmu.
        /// </summary>
        /// <returns></returns>
        public Partition GetTempPartition()
        {
            return tempPartition;
        }

        /// <summary>
        /// Nastavení koeficientu aktuální partitury.
        /// </summary>
        /// <param name="coefficient"></param>
        public void SetCoefficient(Double coefficient)
        {
            partition.Coefficient = coefficient;
        }

        /// <summary>
        /// Nastavení zvoleného pravidla aktuální partitury.
        /// </summary>
        /// <param name="selectedRule"></param>
        public void SetSelectedRule(Int32 selectedRule)
        {
            partition.SelectedRule = selectedRule;
        }

        /// <summary>
        /// Nahrazení položky partitury na daném řádku a sloupci novou položkou podle textu:
        /// " " buňku vyprázdní, " +" a " -" jí dají kladný či záporný koeficient,
        /// jiný text je název elementu.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="text"></param>
        public void UpdatePartitionItem(Int32 row, Int32 column, String text)
        {
            Int32 index = partition.Items.FindIndex(x => x.Row == row && x.Column == column);
            // Mimo mřížku není co nahradit.
            if (index < 0)
            {
                return;
            }

            PartitonItem item;
            switch (text)
            {
                case " ":
                    item = new PartitonItem(row, column);
                    break;
                case " +":
                    item = new PartitonItem(row, column, PartitonItem.Coefficients.Positive);
                    break;
                case " -":
                    item = new PartitonItem(row, column, PartitonItem.Coefficients.Negative);
                    break;
                default:
                    item = new PartitonItem(row, column, text);
                    break;
            }
            partition.Items[index] = item;
        }

        /// <summary>
        /// Ověření, že každý element uvedený v partituře je elementem aktuální Struktury.
        /// </summary>
        /// <param name="partition"></param>
        /// <returns></returns>
        public Boolean IsPartitionValidToStructue(Partition partition)
        {
            foreach (PartitonItem item in partition.Items)
            {
                if (item.ElementName != null && !structure.Elements.Exists(x => x.Name == item.ElementName))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion


        #region "Stav aplikace"

        /// <summary>
        /// Nastavení příznaku dokončení algoritmu.
        /// </summary>
        /// <param name="finished"></param>
        public void SetAlgorithmFinished(Boolean finished)
        {
            algorithmFinished = finished;
        }

        /// <summary>
        /// Získání příznaku dokončení algoritmu.
        /// </summary>
        /// <returns></returns>
        public Boolean GetAlgorithmFinished()
        {
            return algorithmFinished;
        }

        /// <summary>
        /// Uložení pozice naposledy kliknuté buňky mřížky.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        public void SetClickedCellCoordination(Int32 row, Int32 column)
        {
            clickedCellCoordination = new Tuple<Int32, Int32>(row, column);
        }

        /// <summary>
        /// Získání pozice naposledy kliknuté buňky: Item1 je řádek, Item2 sloupec.
        /// </summary>
        /// <returns></returns>
        public Tuple<Int32, Int32> GetClickedCellCoordination()
        {
            return clickedCellCoordination;
        }

        /// <summary>
        /// Nastavení jména naposledy uloženého obrázku.
        /// </summary>
        /// <param name="pictureName"></param>
        public void SetLastSavedPictureName(String pictureName)
        {
            lastSavedPictureName = pictureName;
        }

        /// <summary>
        /// Získání jména naposledy uloženého obrázku.
        /// </summary>
        /// <returns></returns>
        public String GetLastSavedPictureName()
        {
            return lastSavedPictureName;
        }

        #endregion
    }
}
