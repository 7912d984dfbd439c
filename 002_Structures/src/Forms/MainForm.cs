/*
 * Runs the main window of an editor in which a grid of cells is filled with element names, and
 * from which a finished image is rendered and saved as a PNG. Shared state lives in the
 * DataService singleton: the loaded structure, the current partition, a temp partition for undoing
 * a run, the last clicked cell, the last saved picture name and a flag for a finished run. The
 * constructor loads a default structure from a JSON file, fills the context menu and the rule list
 * from it, and draws an empty grid. Cells are filled by left clicks or context-menu choices, and
 * StartAlgorithm runs Algorithm.Start, renders the output preview and redraws the grid. Menu
 * handlers load and save partitions and structures through JsonWorker, and grid redraws call
 * DrawGrid before DrawPartition because DrawToMesh paints onto a copy of the mesh's current image.
 */
using Structures.Helpers;
using Structures.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

namespace Structures.Forms
{
    /// <summary>
    /// Hlavní okno aplikace.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Rozměr pole v mřížce.
        /// </summary>
        private const float MeshItemSize = 32;

        /// <summary>
        /// Jméno souboru s definicí Struktury o rozdílech 500.
        /// </summary>
        private const String CernobilaStrukturaFileName = "cernobila500.json";

        #region "Pole"

        /// <summary>
        /// Dialog pro načtení souboru.
        /// </summary>
        private OpenFileDialog openFileDialogLoadPartition;

        /// <summary>
        /// Plátno pro vykreslování mřížky.
        /// </summary>
        private PictureBox pictureBoxMesh;

        /// <summary>
        /// Popisek pro zobrazení pozice mřížky.
        /// </summary>
        private Label labelClickPosition;

        /// <summary>
        /// Layout panel pro mřížku.
        /// </summary>
        private FlowLayoutPanel flowLayoutPanelEnvinronment;

        /// <summary>
        /// Popisek pro definici Struktury.
        /// </summary>
        private System.Windows.Forms.Label labelStructureDefiniton;

        /// <summary>
        /// Popisek pro volbu pravidla.
        /// </summary>
        private System.Windows.Forms.Label labelSelectedRule;

        /// <summary>
        /// Popisek pro koeficient.
        /// </summary>
        private System.Windows.Forms.Label labelCoefficient;

        /// <summary>
        /// Rozbalovací seznam pro výběr pravidel.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxRules;

        /// <summary>
        /// Numerický vstup pro koeficient.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownCoefficient;

        /// <summary>
        /// Tlačítko pro spuštění algoritmu umístění elementů do partitury.
        /// </summary>
        private System.Windows.Forms.Button buttonStartAlgorithm;

        /// <summary>
        /// Dialog pro uložení souboru.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialogSavePartition;

        /// <summary>
        /// Plátno pro výstupní náhled.
        /// </summary>
        private PictureBox pictureBoxPicture;

        /// <summary>
        /// Popisek pro výstupní náhled.
        /// </summary>
        private Label labelPicture;

        /// <summary>
        /// Box pro zobrazení názvu aktuální Struktury.
        /// </summary>
        private TextBox textBoxStructureNameValue;

        /// <summary>
        /// Horní lišta aplikace.
        /// </summary>
        private MenuStrip menuStrip1;

        /// <summary>
        /// Položka lišty pro získání informací o aplikaci.
        /// </summary>
        private ToolStripMenuItem toolStripMenuItemInformations;

        /// <summary>
        /// Položka lišty pro získání nápovědy.
        /// </summary>
        private ToolStripMenuItem toolStripMenuItemHelp;

        private Splitter splitter1;
        /// <summary>
        /// Besides the menu, this item is clicked from code in buttonStartAlgorithm_Click when no
        /// structure name is set, which opens the structure file dialog.
        /// </summary>
        private ToolStripMenuItem toolStripMenuItemLoadStructureDefiniton;
        /// <summary>
        /// Parent drop-down of the partition menu; it has no Click handler of its own, only the
        /// four items added to it in InitializeComponent.
        /// </summary>
        private ToolStripMenuItem toolStripMenuItemPartition;
        /// <summary>
        /// Besides the menu, this item is clicked from code through PerformClick in
        /// buttonStartAlgorithm_Click when the user declines to redraw after a finished run.
        /// </summary>
        private ToolStripMenuItem toolStripMenuItemLoadPartition;
        /// <summary>
        /// Its handler calls PerformClick on this same item to reopen the file dialog when the
        /// chosen partition still has items without an element name.
        /// </summary>
        private ToolStripMenuItem toolStripMenuItemDrawStructureFromSavedPartition;
        private ToolStripMenuItem toolStripMenuItemSavePartition;
        private ToolStripMenuItem toolStripMenuItemNewPartition;

        /// <summary>
        /// Tlačítko návratu k předchozí partituře. Táto partitura je upravena
        /// a vykreslena na výstupní náhled při spuštění algoritmu.
        /// </summary>
        private Button buttonBackToPreviousPartition;
        
        /// <summary>
        /// Kontejner pro potřeby aplikace.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion


        #region "Konstruktor"

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public MainForm()
        {
            // Umožňuje instanci mřížky restartovat - není nastaven prázdný seznam.
            DataService.Instance.SetPartition(new Partition(0, 0, 0, 0, new List<PartitonItem>()));
            // Nastavení rozložení komponent a druhů zobrazení.
            InitializeComponent();

            // The busy window is shown, and Update forces it to paint at once, because the loading
            // below runs synchronously on the UI thread and no paint messages are handled until it
            // finishes.
            BusyWindow busyWindow = new BusyWindow();
            try
            {
                busyWindow.Show();
                busyWindow.Update();
                // Ihned načtena definice Struktury pro Černobílé s diferencí 500;
                DataService.Instance.SetStructure(JsonWorker.LoadStructure(CernobilaStrukturaFileName));
                // Both derived values are computed from the structure just stored, so these two
                // calls must follow SetStructure; GetRandomItem later picks from the available
                // element names.
                DataService.Instance.SetAvailableElementsNames();
                DataService.Instance.SetMaxGroupNumber();
                // The context menu lists the structure's elements, so it is rebuilt whenever a
                // structure is loaded, here and in toolStripMenuItemLoadStructureDefiniton_Click.
                pictureBoxMesh.ContextMenu = SetupContextMenu();
                textBoxStructureNameValue.Text = DataService.Instance.GetStructure().Name;
                // Fills the rule combo box with the rule numbers of the loaded structure;
                // StartAlgorithm reads the selected number from it.
                LoadComboBoxRules();
                busyWindow.Close();
            }
            catch (System.IO.IOException)
            {
                // Only an IOException from reading the default file lands here; the busy window is
                // closed before the modal message box appears.
                busyWindow.Close();
                System.Windows.Forms.MessageBox.Show("Nepodařilo načíst soubor " + CernobilaStrukturaFileName + ".");
            }

            // Built again outside the try, so the mesh gets a context menu even when loading
            // failed; in that case SetupContextMenu's own catch leaves at least the blank, plus
            // and minus items.
            pictureBoxMesh.ContextMenu = SetupContextMenu();
            // Nastavení velikost mřížky
            DataService.Instance.SetPartition(new Partition(22, 11, 0.75f, 0, new List<PartitonItem>()));
            // DrawGrid sizes the mesh picture box from the partition just set at 32 pixels per
            // cell, so a count of 11 gives 352 pixels and a count of 22 gives 704.
            DrawGrid();
        }

        #endregion


        #region "Metody spuštění algoritmu"

        /// <summary>
        /// Metoda pro spuštění algoritmu umisťování prvků.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStartAlgorithm_Click(object sender, EventArgs e)
        {
            // Created up front so each branch below can show or close it; a null structure name
            // means no structure is loaded and leads to the else branch, which opens the structure
            // dialog.
            BusyWindow busyWindow = new BusyWindow();
            // Pokud je načtena definice Struktury. Vždy je výchozí načtená.
            if (DataService.Instance.GetStructure().Name != null)
            {
                // Pokud napoprvé algoritmus doběhl, tak opětovné spuštění může je nežádoucí.
                if (DataService.Instance.GetAlgorithmFinished() == true)
                {
                    // After a finished run, Yes reruns the algorithm on the current partition,
                    // while No offers to load a saved partition instead.
                    DialogResult dialogResult = MessageBox.Show("Algoritmus dokončil umisťování elementů. Přejete si přesto obraz znovu vykreslit?", "Algoritmus dokončen", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                        busyWindow.Show();
                        busyWindow.Update();
                        StartAlgorithm();
                        busyWindow.Close();
                    }
                    else if (dialogResult == DialogResult.No)
                    {
                        DialogResult result = MessageBox.Show("Přejete si načíst soubor s partiturou?", "Načíst partituru?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            // PerformClick runs toolStripMenuItemLoadPartition_Click, which also
                            // clears the finished flag after a successful load.
                            toolStripMenuItemLoadPartition.PerformClick();
                        }
                    }
                }
                else
                {
                    // No finished run is recorded, so the algorithm starts without asking; the
                    // busy window stays visible for the whole synchronous StartAlgorithm call.
                    busyWindow.Show();
                    busyWindow.Update();
                    StartAlgorithm();
                    busyWindow.Close();
                }
            }
            // Pokud není načtena definice. Varování.
            else
            {
                MessageBox.Show("Není načtena definice Struktury!");
                busyWindow.Close();
                toolStripMenuItemLoadStructureDefiniton.PerformClick();
            }
        }

        #endregion

        #region "Práce s obrazem mřížky"

        /// <summary>
        /// Metoda reagující na kliknutí do mřížky.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxMesh_MouseClick(object sender, MouseEventArgs e)
        {
            // MeshItemSize is a float, so the division is not an integer division, and Floor plus
            // one turns pixels into 1-based cell numbers. For example, Y = 40 gives 40 / 32 = 1.25,
            // which gives row 2. Pixels 0–31 map to row 1 and pixels 32–63 to row 2.
            Int32 row = (int)Math.Floor(e.Y / MeshItemSize) + 1;
            // Columns map the same way as rows: X = 100 gives 100 / 32 = 3.125, so column 4.
            Int32 column = (int)Math.Floor(e.X / MeshItemSize) + 1;

            // Uložíme pozici kliknutí; levým tlačítkem kreslíme do mřížky.
            DataService.Instance.SetClickedCellCoordination(row, column);
            // The cell is stored for every mouse button, so a right click records the cell that
            // MeshContextMenuItemClick reads when a context-menu entry is chosen; only the left
            // button draws.
            if ((e.Button & MouseButtons.Left) != MouseButtons.None)
            {
                // Vykreslíme náhodný prvek do buňky.
                String itemToDraw = GetRandomItem();
                // The partition is updated before drawing, so the stored data and the mesh picture
                // stay in step for this cell.
                DataService.Instance.UpdatePartitionItem(row, column, itemToDraw);
                DrawToMesh(row, column, itemToDraw);
            }
        }

        /// <summary>
        /// Metoda starající se o kliknutí na položku v kontextovém menu.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MeshContextMenuItemClick(Object sender, EventArgs e)
        {
            // The row and column come from the last MouseClick on the mesh as stored in
            // DataService.
            var row = DataService.Instance.GetClickedCellCoordination().Item1;
            var column = DataService.Instance.GetClickedCellCoordination().Item2;

            // Each menu item carries its text in an Object array in Tag, set up in
            // SetupContextMenu; element 0 is the string that is stored and drawn, such as " +" or
            // an element name.
            String itemToDraw = (String)((Object[])((MenuItem)sender).Tag)[0];
            DataService.Instance.UpdatePartitionItem(row, column, itemToDraw);
            DrawToMesh(row, column, itemToDraw);
        }

        /// <summary>
        /// Metoda pro nastavení kontextového menu.
        /// </summary>
        /// <returns></returns>
        private ContextMenu SetupContextMenu()
        {
            ContextMenu contextMenu = new ContextMenu();

            // Nejdříve připravíme roletku pro koeficienty
            String emptyContextMenuItem = " ";
            // The blank item writes a single space, so drawing it leaves the cell whitened with no
            // visible text.
            MenuItem emtyMenuItem = new MenuItem(emptyContextMenuItem);
            emtyMenuItem.Click += new EventHandler(MeshContextMenuItemClick);
            emtyMenuItem.Tag = new Object[] { emptyContextMenuItem };
            contextMenu.MenuItems.Add(emtyMenuItem);

            // " +" and " -" are the same strings DrawPartition uses for positive and negative
            // coefficients, so a marker set here looks the same as one redrawn from a partition.
            String positiveCoefficientsItem = " +";
            MenuItem positiveCoefficientsMenuItem = new MenuItem(positiveCoefficientsItem);
            positiveCoefficientsMenuItem.Click += new EventHandler(MeshContextMenuItemClick);
            positiveCoefficientsMenuItem.Tag = new Object[] { positiveCoefficientsItem };
            contextMenu.MenuItems.Add(positiveCoefficientsMenuItem);

            String negativeCoefficientsItem = " -";
            MenuItem negativeCoefficientsMenuItem = new MenuItem(negativeCoefficientsItem);
            negativeCoefficientsMenuItem.Click += new EventHandler(MeshContextMenuItemClick);
            negativeCoefficientsMenuItem.Tag = new Object[] { negativeCoefficientsItem };
            contextMenu.MenuItems.Add(negativeCoefficientsMenuItem);

            // Poté postupně naplňujeme kontextové menu dostupnými prvky
            try
            {
                // If the structure or its element list is missing, the foreach throws inside this
                // try and the menu keeps only the three items added above.
                List<Element> elements = DataService.Instance.GetStructure().Elements;

                foreach (Element element in elements)
                {
                    MenuItem menuItem;
                    // One item per element in list order, with the element name both as the
                    // caption and in Tag.
                    menuItem = new MenuItem(element.Name)
                    {
                        Tag = new Object[] { element.Name }
                    };
                    menuItem.Click += new System.EventHandler(MeshContextMenuItemClick); 
                    contextMenu.MenuItems.Add(menuItem);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return contextMenu;
        }

        /// <summary>
        /// Metoda reagující na pohyb myši uvnitř mřížky.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxMesh_MouseMove(object sender, MouseEventArgs e)
        {
            // Same pixel-to-cell mapping as in pictureBoxMesh_MouseClick, shown live in
            // labelClickPosition while the cursor moves.
            Int32 row = (int)Math.Floor(e.Y / MeshItemSize) + 1;
            Int32 column = (int)Math.Floor(e.X / MeshItemSize) + 1;

            labelClickPosition.Text = "Pozice kurzoru v mřížče: " + row + ". řádek, " + column + ". sloupec";
        }

        /// <summary>
        /// Metoda reagující na opuštění pohybu myši v mřížce.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxMesh_MouseLeave(object sender, EventArgs e)
        {
            // The label is emptied once the cursor leaves the mesh, so no stale position stays on
            // screen.
            labelClickPosition.Text = "";
        }

        /// <summary>
        /// Metoda načítající do rozbalovacího seznamu pravidel dostupná
        /// pravidla.
        /// </summary>
        private void LoadComboBoxRules()
        {
            // The data source is a plain list of Int32 rule numbers, so SelectedValue in
            // StartAlgorithm is a boxed Int32 and each combo box entry shows the number as text,
            // which SelectPartitionRule matches with FindStringExact.
            List<Int32> data = new List<Int32>();

            foreach (Rule rule in DataService.Instance.GetStructure().Rules)
            {
                data.Add(rule.Number);
            }
            comboBoxRules.DataSource = data;
        }

        /// <summary>
        /// Metoda pro získání pozice (souřadnice) buňky v mřížce.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        private Point GetCellXY(Int32 row, Int32 column)
        {
            // This is the inverse of the Floor mapping used for mouse clicks. Row 2, column 3
            // gives the top-left corner (64, 32), because cells are numbered from 1.
            Int32 x = (Int32)((column - 1) * MeshItemSize);
            Int32 y = (Int32)((row - 1) * MeshItemSize);

            return new Point(x, y);
        }

        /// <summary>
        /// Metoda pro získání náhodného element Struktury pro vykreslení do mřížky.
        /// </summary>
        /// <returns></returns>
        private String GetRandomItem()
        {
            List<String> items = DataService.Instance.GetAvailableElementsNames();
            // Next(items.Count) returns an index from 0 to Count − 1, so with three names any of
            // the indices 0, 1 or 2 can come back.
            Random rnd = new Random();

            return items[rnd.Next(items.Count)];
        }

        #endregion

        #region "Události prvků menu"

        /// <summary>
        /// Metoda reagující na kliknutí na menu "Nápověda".
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemHelp_Click(object sender, EventArgs e)
        {
            // Each click opens a new non-modal help window; earlier ones stay open.
            new HelpForm().Show();
        }

        /// <summary>
        /// Metoda reagující na kliknutí na menu "Informace".
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemInformations_Click(object sender, EventArgs e)
        {
            // Each click opens a new non-modal information window, like the help item.
            new AboutForm().Show();
        }
 
        #endregion

        #region "Ostatní metody"

        /// <summary>
        /// Metoda starající se o reakci na otevření finálního obrázku z disku
        /// (aktuálně k dispozici po běhu algoritmu)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxPicture_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Process.Start with a file path opens the last saved PNG in the program
                // associated with that file type; any exception is only written to the console.
                System.Diagnostics.Process.Start(DataService.Instance.GetLastSavedPictureName());
            }
            catch (Exception ex)
            {
                Console.WriteLine("Obrázek nelze otevřít.");
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Metoda starající se o označení všech znaků v numerickém poli
        /// pro koeficient.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDownCoefficient_Click(object sender, EventArgs e)
        {
            this.numericUpDownCoefficient.Select(0, this.numericUpDownCoefficient.ToString().Length);
        }

        /// <summary>
        /// Metoda starající se o označení všech znaků v numerickém poli
        /// pro koeficient.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDownCoefficient_Enter(object sender, EventArgs e)
        {
            this.numericUpDownCoefficient.Select(0, numericUpDownCoefficient.ToString().Length);
        }

        /// <summary>
        /// Metoda starající se o to, že algoritmus začne fungovat.
        /// </summary>
        private void StartAlgorithm()
        {
            // Coefficient and rule are copied from the controls into DataService before
            // Algorithm.Start runs; the decimal from the numeric box is converted to Double.
            DataService.Instance.SetCoefficient((Double)this.numericUpDownCoefficient.Value);
            DataService.Instance.SetSelectedRule((Int32)this.comboBoxRules.SelectedValue);
            // Pokud uživatel na výstupním náhledu povolí návrat k předchozí partituře, získáme originální.
            DataService.Instance.SetTempPartition(new Partition(DataService.Instance.GetPartition()));

            // Algorithm.Start runs synchronously; afterwards DrawPicture renders the output from
            // the partition and DrawPartition paints it onto the mesh without a DrawGrid first,
            // which works because DrawToMesh whitens each cell before writing.
            Algorithm.Start();
            DrawPicture();
            DrawPartition();
        }

        /// <summary>
        /// Metoda vybírající v rozbalovacím seznamu pravidlo načtené partitury.
        /// </summary>
        private void SelectPartitionRule()
        {
            // FindStringExact returns -1 when the saved rule number is not among the loaded
            // structure's rules. The current selection then stays, so a rule is still chosen
            // when the algorithm starts.
            Int32 ruleIndex = comboBoxRules.FindStringExact(DataService.Instance.GetPartition().SelectedRule.ToString());
            if (ruleIndex >= 0)
            {
                comboBoxRules.SelectedIndex = ruleIndex;
            }
        }

        /// <summary>
        /// Metoda pro kreslení mřížky.
        /// </summary>
        private void DrawGrid()
        {
            // Rows and columns come from the current partition, so the mesh bitmap matches its
            // size at 32 pixels per cell.
            Int32 columnsCount = DataService.Instance.GetPartition().ColumnsCount;
            Int32 rowsCount = DataService.Instance.GetPartition().RowsCount;

            pictureBoxMesh.Width = (Int32)(MeshItemSize * columnsCount);
            pictureBoxMesh.Height = (Int32)(MeshItemSize * rowsCount);

            // A fresh bitmap replaces the old mesh image, which drops every drawn element; callers
            // therefore follow DrawGrid with DrawPartition when the contents should stay.
            Image image = new Bitmap(pictureBoxMesh.Width, pictureBoxMesh.Height);
            Graphics graphics = Graphics.FromImage(image);

            Pen pen = new Pen(Color.Black, 1);

            // Lines start at index 1, so they fall at 32, 64 and so on, on the right and bottom
            // edge of each cell; DrawToMesh leaves these one-pixel lines untouched.
            for (Int32 column = 1; column <= columnsCount; column++)
            {
                graphics.DrawLine(pen, MeshItemSize * column, 0, MeshItemSize * column, pictureBoxMesh.Height);
            }
            for (Int32 row = 1; row <= rowsCount; row++)
            {
                graphics.DrawLine(pen, 0, MeshItemSize * row, pictureBoxMesh.Width, MeshItemSize * row);
            }
            graphics.Dispose();
            pen.Dispose();
            // The old image is disposed only after the new one is assigned, so the picture box
            // never shows a disposed image; the null check covers the first call.
            Image previousImage = pictureBoxMesh.Image;
            pictureBoxMesh.Image = image;
            previousImage?.Dispose();
        }

        /// <summary>
        /// Metoda pro kreslení partitury do mřížky.
        /// </summary>
        private void DrawPartition()
        {
            // Items are drawn in list order; a cell with both an element and a coefficient is
            // drawn twice and, since DrawToMesh whitens the cell each time, only the " +" or " -"
            // marker stays visible.
            foreach (PartitonItem partitionItem in DataService.Instance.GetPartition().Items)
            {
                if (partitionItem.ElementName != null)
                {
                    DrawToMesh(partitionItem.Row, partitionItem.Column, partitionItem.ElementName);
                }
                if (partitionItem.Coefficient == PartitonItem.Coefficients.Positive)
                {
                    DrawToMesh(partitionItem.Row, partitionItem.Column, " +");
                }
                if (partitionItem.Coefficient == PartitonItem.Coefficients.Negative)
                {
                    DrawToMesh(partitionItem.Row, partitionItem.Column, " -");
                }
            }
        }

        /// <summary>
        /// Metoda starající se o jedno překreslení do obrázku v mřížce. Přesto každé překreslení vyžaduje
        /// překreslení celé mřížky s prvky.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="itemToDraw"></param>
        private void DrawToMesh(Int32 row, Int32 column, String itemToDraw)
        {
            // Nejdříve získáme obrázek již aktuálně v mřížce...
            Image image = new Bitmap(this.pictureBoxMesh.Image);
            // Drawing happens on a copy of the current mesh image; for row 2, column 3 GetCellXY
            // gives (64, 32) and the cell is whitened from (65, 33) over 31 × 31 pixels, keeping
            // the grid lines at x 64 and 96 and y 32 and 64.
            Graphics graphics = Graphics.FromImage(image);
            // A new font is created for each call and released in the finally block together with
            // the Graphics object.
            Font font = new Font(FontFamily.GenericSansSerif, 17);
            Point point = GetCellXY(row, column);
            // Kreslíme do právě zvolené buňky
            try
            {
                // Chceme buňku nejdříve vybílit 
                graphics.FillRectangle(Brushes.White, point.X + 1, point.Y + 1, MeshItemSize - 1, MeshItemSize - 1);
                // A pak doplnit.
                graphics.DrawString(itemToDraw, font, Brushes.Black, point.X, point.Y);
                // Po dokončení kreslení vložíme obrázek do mřížky a uvolníme ten předchozí.
                Image previousImage = this.pictureBoxMesh.Image;
                this.pictureBoxMesh.Image = image;
                // The previous image is disposed after the swap; this method relies on DrawGrid
                // having put an image into the mesh before the first call.
                previousImage.Dispose();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            finally
            {
                // Graphics and font are released whether drawing succeeded or the exception was
                // logged.
                graphics.Dispose();
                font.Dispose();
            }
        }

        /// <summary>
        /// Metoda pro kreslení Struktury pro výstupní náhled.
        /// </summary>
        private void DrawPicture()
        {
            try
            {
                Int32 rows = DataService.Instance.GetPartition().RowsCount;
                Int32 columns = DataService.Instance.GetPartition().ColumnsCount;

                this.Width = DataService.Instance.GetStructure().ElementWidth * columns;
                this.Height = DataService.Instance.GetStructure().ElementHeight * rows;

                // The output bitmap is ElementWidth × columns by ElementHeight × rows pixels; with
                // 50-pixel-wide elements and 11 columns it is 550 pixels wide.
                Image image = new Bitmap(DataService.Instance.GetStructure().ElementWidth * columns, DataService.Instance.GetStructure().ElementHeight * rows);

                using (Graphics graphics = Graphics.FromImage(image))
                {
                    for (Int32 r = 1; r <= rows; r++)
                    {
                        for (Int32 c = 1; c <= columns; c++)
                        {
                            // Each cell's item is looked up by row and column; if an item or its
                            // element is not found, Find returns null, the next dereference throws
                            // and the outer catch shows the error message.
                            PartitonItem item = DataService.Instance.GetPartition().Items.Find(x => x.Row == r && x.Column == c);
                            // The item's own Row and Column give the top-left corner, 1-based like
                            // the mesh, so row 1, column 1 is drawn at (0, 0).
                            Point point = new Point((item.Column - 1) * DataService.Instance.GetStructure().ElementWidth,
                                                                       (item.Row - 1) * DataService.Instance.GetStructure().ElementHeight);
                            // The image file is read from ImagePath for every cell separately, so
                            // a 22 × 11 grid opens 242 files, and each is released once drawn.
                            using (Image elementImage = Image.FromFile(DataService.Instance.GetStructure().Elements.Find(x => x.Name == item.ElementName).ImagePath))
                            {
                                // DrawImage scales each element image to exactly ElementWidth ×
                                // ElementHeight, whatever the file's own size.
                                graphics.DrawImage(elementImage,
                                                                          point.X, point.Y, DataService.Instance.GetStructure().ElementWidth,
                                                                          DataService.Instance.GetStructure().ElementHeight);
                            }
                        }
                    }

                    // The name joins structure name, rows x columns, V plus the rule number, c
                    // plus the coefficient and a timestamp; the timestamp uses the invariant
                    // culture, but the coefficient is formatted with the current culture, so 0.75
                    // can appear as 0,75.
                    String pictureName = DataService.Instance.GetStructure().Name + "_" + DataService.Instance.GetPartition().RowsCount
                                                               + "x" + DataService.Instance.GetPartition().ColumnsCount + "_" +
                                                               "V" + DataService.Instance.GetPartition().SelectedRule + "_" + "c" +
                                                               DataService.Instance.GetPartition().Coefficient +
                                                               "_" + DateTime.Now.ToString("yyyyMMdd_HH_mm_ss", DateTimeFormatInfo.InvariantInfo);
                    // The name is relative, so the PNG is written to the process's current
                    // directory; the same name is kept for pictureBoxPicture_DoubleClick.
                    image.Save(pictureName + ".png", System.Drawing.Imaging.ImageFormat.Png);

                    DataService.Instance.SetLastSavedPictureName(pictureName + ".png");
                    labelPicture.Show();
                    pictureBoxPicture.SizeMode = PictureBoxSizeMode.Zoom;
                    Image previousPicture = pictureBoxPicture.Image;
                    // The rendered bitmap is shown in the preview with Zoom, which keeps its
                    // aspect ratio inside the 857 × 857 box.
                    pictureBoxPicture.Image = image;
                    previousPicture?.Dispose();
                    buttonBackToPreviousPartition.Show();
                }
            }
            catch (Exception ex)
            {
                // Any failure while looking up items, reading an element image or saving is logged
                // and reported with one generic message.
                Console.WriteLine(ex);
                MessageBox.Show("Něco se nepovedlo.");
            }
        }

        #endregion


        #region "Události menu"

        /// <summary>
        /// Metoda starající se o uložení partitury do souboru na disk.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemSavePartition_Click(object sender, EventArgs e)
        {
            BusyWindow busyWindow = new BusyWindow();
            try
            {
                // Title and filter are set on each click; JSON is listed first, so it is the
                // default filter.
                saveFileDialogSavePartition.Title = "Uložení aktuálního stavu partitury";
                saveFileDialogSavePartition.Filter = "Json files (*.json)|*.json|Text files (*.txt)|*.txt|All files (*.*)|*.*";
                
                DialogResult result = saveFileDialogSavePartition.ShowDialog();

                if (result == DialogResult.OK)
                {
                    // The busy window is shown only after the dialog returns OK and is closed in
                    // both the normal and the exception path.
                    busyWindow.Show();
                    busyWindow.Update();
                    // JsonWorker.SavePartition writes the partition currently held in DataService
                    // to the chosen path.
                    JsonWorker.SavePartition(DataService.Instance.GetPartition(), saveFileDialogSavePartition.FileName);
                    busyWindow.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                busyWindow.Close();
            }
        }

        /// <summary>
        /// Metoda starající se o načtení souboru s partiturou do paměti aplikace.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemLoadPartition_Click(object sender, EventArgs e)
        {
            // The open dialog is shared by three handlers, so title and filter are set again each
            // time.
            openFileDialogLoadPartition.Title = "Vyberte JSON soubor obsahující partituru";
            openFileDialogLoadPartition.Filter = "Json files (*.json)|*.json|Text files (*.txt)|*.txt|All files (*.*)|*.*";
            DialogResult result = openFileDialogLoadPartition.ShowDialog();
            if (result == DialogResult.OK)
            {
                BusyWindow busyWindow = new BusyWindow();
                try
                {
                    // Získáme zadanou partituru...
                    busyWindow.Show();
                    busyWindow.Update();

                    // Dostaneme načtenou partituru z JSON souboru.
                    DataService.Instance.SetPartition(JsonWorker.LoadPartition(openFileDialogLoadPartition.FileName));

                    // Aktualizujeme popisky vstupních polí a nastavení.
                    numericUpDownCoefficient.Value = (decimal)DataService.Instance.GetPartition().Coefficient;
                    // The coefficient box takes the loaded value as decimal and
                    // SelectPartitionRule selects the matching rule number, so a following run
                    // uses the file's settings.
                    SelectPartitionRule();
                    // The old preview and back button are hidden because they belong to the
                    // partition that was just replaced.
                    labelPicture.Hide();
                    pictureBoxPicture.Image = null;
                    buttonBackToPreviousPartition.Hide();
                    // "Odkreslíme" předchozí rozpisku...
                    DrawGrid();

                    // ... a vykreslíme načtenou partituru.
                    DrawPartition();
                    // Clearing the finished flag lets the next start click run without asking.
                    DataService.Instance.SetAlgorithmFinished(false);
                    busyWindow.Close();
                }
                catch (Exception)
                {
                    busyWindow.Close();
                    MessageBox.Show("Soubor se nepodařilo načíst.");
                }
            }
        }

        /// <summary>
        /// Metoda starající se o načtení souboru s definicí Struktury do paměti aplikace.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemLoadStructureDefiniton_Click(object sender, EventArgs e)
        {
            openFileDialogLoadPartition.Title = "Vyberte JSON soubor s definicí Struktury";
            openFileDialogLoadPartition.Filter = "Json files (*.json)|*.json|Text files (*.txt)|*.txt|All files (*.*)|*.*";
            DialogResult result = openFileDialogLoadPartition.ShowDialog();
            if (result == DialogResult.OK)
            {
                BusyWindow busyWindow = new BusyWindow();
                try
                {
                    // Získáme zadaný soubor.
                    busyWindow.Show();
                    busyWindow.Update();

                    // Načteme definici Struktury z JSON souboru.
                    DataService.Instance.SetStructure(JsonWorker.LoadStructure(openFileDialogLoadPartition.FileName));
                    // Same sequence as in the constructor: derived values, context menu, name box
                    // and rules all follow the new structure.
                    DataService.Instance.SetAvailableElementsNames();
                    DataService.Instance.SetMaxGroupNumber();
                    pictureBoxMesh.ContextMenu = SetupContextMenu();
                    textBoxStructureNameValue.Text = DataService.Instance.GetStructureName();
                    LoadComboBoxRules();
                    busyWindow.Close();
                }
                catch (Exception)
                {
                    busyWindow.Close();
                    MessageBox.Show("Soubor se nepodařilo načíst.");
                }
            }
        }

        /// <summary>
        /// Metoda pro starat se o zobrazení okna pro zadání nové partitury.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemNewPartition_Click(object sender, EventArgs e)
        {
            // The input window gets this form as its constructor argument and is shown
            // non-modally, so the main window stays usable meanwhile.
            PartitionInputWindow partitionInputWindow = new PartitionInputWindow(this);
            partitionInputWindow.Show();
            partitionInputWindow.Update();
        }

        /// <summary>
        /// Metoda starající se o načtení partitury a vykreslení Struktury (přeskočením použití algoritmu).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemDrawStructureFromSavedPartition_Click(object sender, EventArgs e)
        {

            openFileDialogLoadPartition.Title = "Vyberte JSON soubor obsahující partituru";
            openFileDialogLoadPartition.Filter = "Json files (*.json)|*.json|Text files (*.txt)|*.txt|All files (*.*)|*.*";
            DialogResult result = openFileDialogLoadPartition.ShowDialog();
            // FileName is read before the result is checked, but it is used only in the OK branch.
            String filePath = openFileDialogLoadPartition.FileName;
            if (result == DialogResult.OK)
            {
                BusyWindow busyWindow = new BusyWindow();
                try
                {
                    // Získáme zadanou partituru...
                    busyWindow.Show();
                    busyWindow.Update();

                    // Dostaneme načtenou partituru z JSON souboru.
                    DataService.Instance.SetPartition(JsonWorker.LoadPartition(filePath));

                    // The check runs on the partition just stored in DataService; an empty item
                    // list counts as full, since CheckFullPartition then finds no null element
                    // name.
                    Boolean isFullPartition = CheckFullPartition();

                    if (isFullPartition)
                    {
                        // Aktualizujeme popisky vstupních polí a nastavení.
                        numericUpDownCoefficient.Value = (decimal)DataService.Instance.GetPartition().Coefficient;
                        SelectPartitionRule();
                        labelPicture.Hide();
                        pictureBoxPicture.Image = null;
                        buttonBackToPreviousPartition.Hide();
                        // "Odkreslíme" předchozí rozpisku...
                        DrawGrid();

                        // ... a vykreslíme načtenou partituru.
                        DrawPartition();
                        // Unlike toolStripMenuItemLoadPartition_Click, this path also renders and
                        // saves the output image right away, without running the algorithm.
                        DrawPicture();
                        DataService.Instance.SetAlgorithmFinished(false);
                        busyWindow.Close();
                    } else
                    {
                        DialogResult dialogResult = MessageBox.Show("Vybraný soubor neobsahuje kompletní partituru. " +
                            "Přejete si načíst jiný soubor s partiturou?", "Načíst partituru?", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question);
                        if (dialogResult == DialogResult.Yes)
                        {
                            busyWindow.Close();
                            // PerformClick reruns this same handler, which opens the file dialog
                            // again; the current busy window is closed first.
                            toolStripMenuItemDrawStructureFromSavedPartition.PerformClick();
                        }
                        if(dialogResult == DialogResult.No)
                        {
                            busyWindow.Close();
                        }
                    }
                }
                catch (Exception)
                {
                    busyWindow.Close();
                    MessageBox.Show("Soubor se nepodařilo načíst.");
                }
            }
        }       
        #endregion

        /// <summary>
        /// Metoda pro vyvolání nové partitury po zavíráni PartitionInputWindow
        /// </summary>
        public void NewPartiton()
        {
            BusyWindow busyWindow = new BusyWindow();
            busyWindow.Show();
            busyWindow.Update();

            // DrawGrid below reads the partition already stored in DataService, so the new
            // partition has to be set before this method is called.
            DataService.Instance.SetAlgorithmFinished(false);
            DrawGrid();
            labelPicture.Hide();
            pictureBoxPicture.Image = null;
            buttonBackToPreviousPartition.Hide();
            // Clearing the name detaches the preview double-click from the PNG of the earlier
            // partition.
            DataService.Instance.SetLastSavedPictureName(null);
            busyWindow.Close();
        }

        /// <summary>
        /// Metoda starající se o návrat uživatele
        /// k výchozí (původní) partituře z Výstupního náhledu do mřížky.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonBackToPreviousPartition_Click(object sender, EventArgs e)
        {
            BusyWindow busyWindow = new BusyWindow();
            busyWindow.Show();
            busyWindow.Update();

            // Restores the Partition that StartAlgorithm kept before its run; the controls and the
            // grid are then rebuilt from it.
            DataService.Instance.SetPartition(DataService.Instance.GetTempPartition());
            // Aktualizujeme popisky vstupních polí a nastavení.
            numericUpDownCoefficient.Value = (decimal)DataService.Instance.GetPartition().Coefficient;
            comboBoxRules.SelectedIndex = comboBoxRules.FindStringExact(DataService.Instance.GetPartition().SelectedRule.ToString());

            labelPicture.Hide();
            pictureBoxPicture.Image = null;
            buttonBackToPreviousPartition.Hide();
            // "Odkreslíme" aktuální rozpisku...
            DrawGrid();

            // ... a vykreslíme partituru z paměti.
            DrawPartition();
            // As after a load, the finished flag is cleared so the next start click runs without
            // asking.
            DataService.Instance.SetAlgorithmFinished(false);
            busyWindow.Close();
        }

        /// <summary>
        /// Metoda ověřující, zda má každá položka partitury přiřazený element.
        /// </summary>
        /// <returns></returns>
        private Boolean CheckFullPartition()
        {
            // Returns false at the first item with no element name; an empty item list returns
            // true.
            foreach (PartitonItem partitionItem in DataService.Instance.GetPartition().Items)
            {
                if (partitionItem.ElementName == null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Uvolnění použitých prostředků.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only when disposing is true, that is on an explicit
            // Dispose, before the base Form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nastavení rozložení komponent okna.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.openFileDialogLoadPartition = new System.Windows.Forms.OpenFileDialog();
            this.pictureBoxMesh = new System.Windows.Forms.PictureBox();
            this.labelClickPosition = new System.Windows.Forms.Label();
            this.flowLayoutPanelEnvinronment = new System.Windows.Forms.FlowLayoutPanel();
            this.labelStructureDefiniton = new System.Windows.Forms.Label();
            this.labelSelectedRule = new System.Windows.Forms.Label();
            this.labelCoefficient = new System.Windows.Forms.Label();
            this.comboBoxRules = new System.Windows.Forms.ComboBox();
            this.numericUpDownCoefficient = new System.Windows.Forms.NumericUpDown();
            this.buttonStartAlgorithm = new System.Windows.Forms.Button();
            this.saveFileDialogSavePartition = new System.Windows.Forms.SaveFileDialog();
            this.pictureBoxPicture = new System.Windows.Forms.PictureBox();
            this.labelPicture = new System.Windows.Forms.Label();
            this.textBoxStructureNameValue = new System.Windows.Forms.TextBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemInformations = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemLoadStructureDefiniton = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPartition = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemNewPartition = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemLoadPartition = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDrawStructureFromSavedPartition = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSavePartition = new System.Windows.Forms.ToolStripMenuItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.buttonBackToPreviousPartition = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMesh)).BeginInit();
            this.flowLayoutPanelEnvinronment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCoefficient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPicture)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxMesh
            // 
            this.pictureBoxMesh.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pictureBoxMesh.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxMesh.Name = "pictureBoxMesh";
            this.pictureBoxMesh.Size = new System.Drawing.Size(950, 1000);
            this.pictureBoxMesh.TabIndex = 1;
            this.pictureBoxMesh.TabStop = false;
            this.pictureBoxMesh.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxMesh_MouseClick);
            this.pictureBoxMesh.MouseLeave += new System.EventHandler(this.pictureBoxMesh_MouseLeave);
            this.pictureBoxMesh.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxMesh_MouseMove);
            // 
            // labelClickPosition
            // 
            this.labelClickPosition.AutoSize = true;
            this.labelClickPosition.BackColor = System.Drawing.SystemColors.Control;
            this.labelClickPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelClickPosition.ForeColor = System.Drawing.Color.Black;
            this.labelClickPosition.Location = new System.Drawing.Point(22, 49);
            this.labelClickPosition.Name = "labelClickPosition";
            this.labelClickPosition.Size = new System.Drawing.Size(0, 44);
            this.labelClickPosition.TabIndex = 8;
            // 
            // flowLayoutPanelEnvinronment
            // 
            this.flowLayoutPanelEnvinronment.AutoScroll = true;
            this.flowLayoutPanelEnvinronment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelEnvinronment.Controls.Add(this.pictureBoxMesh);
            this.flowLayoutPanelEnvinronment.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelEnvinronment.Location = new System.Drawing.Point(12, 116);
            this.flowLayoutPanelEnvinronment.Name = "flowLayoutPanelEnvinronment";
            this.flowLayoutPanelEnvinronment.Size = new System.Drawing.Size(987, 1013);
            this.flowLayoutPanelEnvinronment.TabIndex = 9;
            // 
            // labelStructureDefiniton
            // 
            this.labelStructureDefiniton.AutoSize = true;
            this.labelStructureDefiniton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelStructureDefiniton.Location = new System.Drawing.Point(1005, 49);
            this.labelStructureDefiniton.Name = "labelStructureDefiniton";
            this.labelStructureDefiniton.Size = new System.Drawing.Size(274, 31);
            this.labelStructureDefiniton.TabIndex = 13;
            this.labelStructureDefiniton.Text = "Definovaná struktura:";
            // 
            // labelSelectedRule
            // 
            this.labelSelectedRule.AutoSize = true;
            this.labelSelectedRule.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSelectedRule.Location = new System.Drawing.Point(1267, 90);
            this.labelSelectedRule.Name = "labelSelectedRule";
            this.labelSelectedRule.Size = new System.Drawing.Size(221, 31);
            this.labelSelectedRule.TabIndex = 14;
            this.labelSelectedRule.Text = "Zvolené pravidlo:";
            // 
            // labelCoefficient
            // 
            this.labelCoefficient.AutoSize = true;
            this.labelCoefficient.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelCoefficient.Location = new System.Drawing.Point(1005, 90);
            this.labelCoefficient.Name = "labelCoefficient";
            this.labelCoefficient.Size = new System.Drawing.Size(142, 31);
            this.labelCoefficient.TabIndex = 15;
            this.labelCoefficient.Text = "Koeficient:";
            // 
            // comboBoxRules
            // 
            this.comboBoxRules.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.comboBoxRules.FormattingEnabled = true;
            this.comboBoxRules.Location = new System.Drawing.Point(1494, 87);
            this.comboBoxRules.Name = "comboBoxRules";
            this.comboBoxRules.Size = new System.Drawing.Size(94, 39);
            this.comboBoxRules.TabIndex = 6;
            // 
            // numericUpDownCoefficient
            // 
            this.numericUpDownCoefficient.DecimalPlaces = 2;
            this.numericUpDownCoefficient.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.numericUpDownCoefficient.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numericUpDownCoefficient.Location = new System.Drawing.Point(1153, 88);
            this.numericUpDownCoefficient.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numericUpDownCoefficient.Name = "numericUpDownCoefficient";
            this.numericUpDownCoefficient.Size = new System.Drawing.Size(94, 38);
            this.numericUpDownCoefficient.TabIndex = 5;
            this.numericUpDownCoefficient.Value = new decimal(new int[] { 75, 0, 0, 131072 });
            this.numericUpDownCoefficient.Click += new System.EventHandler(this.numericUpDownCoefficient_Click);
            this.numericUpDownCoefficient.Enter += new System.EventHandler(this.numericUpDownCoefficient_Enter);
            // 
            // buttonStartAlgorithm
            // 
            this.buttonStartAlgorithm.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonStartAlgorithm.Location = new System.Drawing.Point(1654, 49);
            this.buttonStartAlgorithm.Name = "buttonStartAlgorithm";
            this.buttonStartAlgorithm.Size = new System.Drawing.Size(208, 89);
            this.buttonStartAlgorithm.TabIndex = 1;
            this.buttonStartAlgorithm.Text = "Spustit algoritmus";
            this.buttonStartAlgorithm.UseVisualStyleBackColor = true;
            this.buttonStartAlgorithm.Click += new System.EventHandler(this.buttonStartAlgorithm_Click);
            // 
            // pictureBoxPicture
            // 
            this.pictureBoxPicture.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBoxPicture.Location = new System.Drawing.Point(1005, 184);
            this.pictureBoxPicture.Name = "pictureBoxPicture";
            this.pictureBoxPicture.Size = new System.Drawing.Size(857, 857);
            this.pictureBoxPicture.TabIndex = 24;
            this.pictureBoxPicture.TabStop = false;
            this.pictureBoxPicture.DoubleClick += new System.EventHandler(this.pictureBoxPicture_DoubleClick);
            // 
            // labelPicture
            // 
            this.labelPicture.AutoSize = true;
            this.labelPicture.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelPicture.Location = new System.Drawing.Point(1005, 150);
            this.labelPicture.Name = "labelPicture";
            this.labelPicture.Size = new System.Drawing.Size(335, 31);
            this.labelPicture.TabIndex = 25;
            this.labelPicture.Text = "Náhled výsledného obrazu";
            this.labelPicture.Visible = false;
            // 
            // textBoxStructureNameValue
            // 
            this.textBoxStructureNameValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxStructureNameValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxStructureNameValue.Location = new System.Drawing.Point(1273, 49);
            this.textBoxStructureNameValue.Name = "textBoxStructureNameValue";
            this.textBoxStructureNameValue.ReadOnly = true;
            this.textBoxStructureNameValue.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxStructureNameValue.Size = new System.Drawing.Size(375, 31);
            this.textBoxStructureNameValue.TabIndex = 26;
            this.textBoxStructureNameValue.Text = "Není načtena žádná definice!";
            this.textBoxStructureNameValue.WordWrap = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemInformations,
            this.toolStripMenuItemHelp,
            this.toolStripMenuItemLoadStructureDefiniton,
            this.toolStripMenuItemPartition});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1874, 40);
            this.menuStrip1.TabIndex = 27;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolStripMenuItemInformations
            // 
            this.toolStripMenuItemInformations.Name = "toolStripMenuItemInformations";
            this.toolStripMenuItemInformations.Size = new System.Drawing.Size(134, 36);
            this.toolStripMenuItemInformations.Text = "Informace";
            this.toolStripMenuItemInformations.Click += new System.EventHandler(this.toolStripMenuItemInformations_Click);
            // 
            // toolStripMenuItemHelp
            // 
            this.toolStripMenuItemHelp.Name = "toolStripMenuItemHelp";
            this.toolStripMenuItemHelp.Size = new System.Drawing.Size(136, 36);
            this.toolStripMenuItemHelp.Text = "Nápověda";
            this.toolStripMenuItemHelp.Click += new System.EventHandler(this.toolStripMenuItemHelp_Click);
            // 
            // toolStripMenuItemLoadStructureDefiniton
            // 
            this.toolStripMenuItemLoadStructureDefiniton.Name = "toolStripMenuItemLoadStructureDefiniton";
            this.toolStripMenuItemLoadStructureDefiniton.Size = new System.Drawing.Size(280, 36);
            this.toolStripMenuItemLoadStructureDefiniton.Text = "Načíst definici Struktury";
            this.toolStripMenuItemLoadStructureDefiniton.Click += new System.EventHandler(this.toolStripMenuItemLoadStructureDefiniton_Click);
            // 
            // toolStripMenuItemPartition
            // 
            this.toolStripMenuItemPartition.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemNewPartition,
            this.toolStripMenuItemLoadPartition,
            this.toolStripMenuItemDrawStructureFromSavedPartition,
            this.toolStripMenuItemSavePartition});
            this.toolStripMenuItemPartition.Name = "toolStripMenuItemPartition";
            this.toolStripMenuItemPartition.Size = new System.Drawing.Size(115, 36);
            this.toolStripMenuItemPartition.Text = "Partitura";
            // 
            // toolStripMenuItemNewPartition
            // 
            this.toolStripMenuItemNewPartition.Name = "toolStripMenuItemNewPartition";
            this.toolStripMenuItemNewPartition.Size = new System.Drawing.Size(516, 38);
            this.toolStripMenuItemNewPartition.Text = "Nová partitura";
            this.toolStripMenuItemNewPartition.Click += new System.EventHandler(this.toolStripMenuItemNewPartition_Click);
            // 
            // toolStripMenuItemLoadPartition
            // 
            this.toolStripMenuItemLoadPartition.Name = "toolStripMenuItemLoadPartition";
            this.toolStripMenuItemLoadPartition.Size = new System.Drawing.Size(516, 38);
            this.toolStripMenuItemLoadPartition.Text = "Načíst partituru";
            this.toolStripMenuItemLoadPartition.Click += new System.EventHandler(this.toolStripMenuItemLoadPartition_Click);
            // 
            // toolStripMenuItemDrawStructureFromSavedPartition
            // 
            this.toolStripMenuItemDrawStructureFromSavedPartition.Name = "toolStripMenuItemDrawStructureFromSavedPartition";
            this.toolStripMenuItemDrawStructureFromSavedPartition.Size = new System.Drawing.Size(516, 38);
            this.toolStripMenuItemDrawStructureFromSavedPartition.Text = "Vykreslit Strukturu z uložené partitury";
            this.toolStripMenuItemDrawStructureFromSavedPartition.Click += new System.EventHandler(this.toolStripMenuItemDrawStructureFromSavedPartition_Click);
            // 
            // toolStripMenuItemSavePartition
            // 
            this.toolStripMenuItemSavePartition.Name = "toolStripMenuItemSavePartition";
            this.toolStripMenuItemSavePartition.Size = new System.Drawing.Size(516, 38);
            this.toolStripMenuItemSavePartition.Text = "Uložit partituru";
            this.toolStripMenuItemSavePartition.Click += new System.EventHandler(this.toolStripMenuItemSavePartition_Click);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(0, 40);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 1089);
            this.splitter1.TabIndex = 28;
            this.splitter1.TabStop = false;
            // 
            // buttonBackToPreviousPartition
            // 
            this.buttonBackToPreviousPartition.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonBackToPreviousPartition.Location = new System.Drawing.Point(1005, 1047);
            this.buttonBackToPreviousPartition.Name = "buttonBackToPreviousPartition";
            this.buttonBackToPreviousPartition.Size = new System.Drawing.Size(857, 70);
            this.buttonBackToPreviousPartition.TabIndex = 29;
            this.buttonBackToPreviousPartition.Text = "Návrat k předchozí partituře";
            this.buttonBackToPreviousPartition.UseVisualStyleBackColor = true;
            this.buttonBackToPreviousPartition.Visible = false;
            this.buttonBackToPreviousPartition.Click += new System.EventHandler(this.buttonBackToPreviousPartition_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1874, 1129);
            this.Controls.Add(this.buttonBackToPreviousPartition);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.textBoxStructureNameValue);
            this.Controls.Add(this.labelPicture);
            this.Controls.Add(this.pictureBoxPicture);
            this.Controls.Add(this.buttonStartAlgorithm);
            this.Controls.Add(this.numericUpDownCoefficient);
            this.Controls.Add(this.comboBoxRules);
            this.Controls.Add(this.labelCoefficient);
            this.Controls.Add(this.labelSelectedRule);
            this.Controls.Add(this.labelStructureDefiniton);
            this.Controls.Add(this.flowLayoutPanelEnvinronment);
            this.Controls.Add(this.labelClickPosition);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximumSize = new System.Drawing.Size(1900, 1200);
            this.Name = "MainForm";
            this.Text = "Struktury - diplomová práce Jan Novák 2017";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMesh)).EndInit();
            this.flowLayoutPanelEnvinronment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCoefficient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPicture)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
