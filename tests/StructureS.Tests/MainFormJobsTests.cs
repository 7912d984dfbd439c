/*
 * Drives MainForm through its real controls and handlers, fetching private controls by field name
 * and invoking protected handlers such as OnMouseClick. It then checks the shared
 * DataService.Instance state and the controls' properties. The tests cover start-up loading,
 * editing the grid by mouse and menu, a full algorithm run with its saved picture, undoing a run,
 * the new-partition dialog, the completeness check and the info and help windows. Each test builds
 * its own form after the constructor has called UseOutputFolder, and files such as obrazky/3a.png
 * and the saved picture are opened by relative path.
 */
using Structures.Forms;
using Structures.Helpers;
using Structures.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static StructureS.Tests.TestSupport;

namespace StructureS.Tests
{
    /// <summary>
    /// The window's jobs, driven through its own controls and handlers.
    /// </summary>
    public class MainFormJobsTests
    {
        public MainFormJobsTests()
        {
            UseOutputFolder();
        }

        [Fact]
        public void Start_LoadsDefaultStructureAndDrawsGridWithMenu()
        {
            using (MainForm form = new MainForm())
            {
                // At start the form loads the default structure, shows its name and offers rules 0
                // to 3 as the combo's data source.
                Assert.Equal("Cernobila500", Field<TextBox>(form, "textBoxStructureNameValue").Text);
                Assert.Equal(new List<int> { 0, 1, 2, 3 }, Field<ComboBox>(form, "comboBoxRules").DataSource);

                // The default grid is 22 rows by 11 columns with one item per cell: 22 * 11 = 242.
                Partition partition = DataService.Instance.GetPartition();
                Assert.Equal(22, partition.RowsCount);
                Assert.Equal(11, partition.ColumnsCount);
                Assert.Equal(242, partition.Items.Count);

                PictureBox mesh = Field<PictureBox>(form, "pictureBoxMesh");
                // Each cell is 32 px, so the mesh is 11 * 32 = 352 wide and 22 * 32 = 704 high.
                Assert.Equal(new Size(11 * 32, 22 * 32), mesh.Size);
                string[] menu = mesh.ContextMenu.MenuItems.Cast<MenuItem>().Select(x => x.Text).ToArray();
                string[] names = DataService.Instance.GetStructure().Elements.Select(x => x.Name).ToArray();
                Assert.Equal(12, names.Length);
                // The menu lists three fixed entries (empty, + and -) and then every element name
                // in structure order, so element i sits at menu index i + 3.
                Assert.Equal(new[] { " ", " +", " -" }.Concat(names), menu);
            }
        }

        [Fact]
        public void EditingGrid_ClickPlacesElementMenuSetsCellMoveShowsPosition()
        {
            using (MainForm form = new MainForm())
            {
                PictureBox mesh = Field<PictureBox>(form, "pictureBoxMesh");
                // Pixel (40, 70) lies in row 3, column 2.
                Call(mesh, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 40, 70, 0));
                // Dividing by the 32 px cell gives 70 / 32 = 2 and 40 / 32 = 1, and adding one for
                // 1-based indices gives row 3, column 2; a left click puts some available element
                // there.
                string placed = Item(3, 2).ElementName;
                Assert.Contains(placed, DataService.Instance.GetAvailableElementsNames());

                // A right click only opens the menu, and the entries then act on this clicked
                // cell.
                Call(mesh, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 40, 70, 0));
                Assert.Equal(placed, Item(3, 2).ElementName);

                // Entry 1 (+) clears the element and marks a positive coefficient; entry 2 (-)
                // switches it to negative.
                mesh.ContextMenu.MenuItems[1].PerformClick();
                Assert.Null(Item(3, 2).ElementName);
                Assert.Equal(PartitonItem.Coefficients.Positive, Item(3, 2).Coefficient);

                mesh.ContextMenu.MenuItems[2].PerformClick();
                Assert.Equal(PartitonItem.Coefficients.Negative, Item(3, 2).Coefficient);

                // Entry 5 is element index 5 - 3 = 2, the third name "1c", and choosing an element
                // resets the coefficient to None.
                mesh.ContextMenu.MenuItems[5].PerformClick();
                Assert.Equal("1c", Item(3, 2).ElementName);
                Assert.Equal(PartitonItem.Coefficients.None, Item(3, 2).Coefficient);

                // Entry 0 empties the cell completely.
                mesh.ContextMenu.MenuItems[0].PerformClick();
                Assert.Null(Item(3, 2).ElementName);
                Assert.Equal(PartitonItem.Coefficients.None, Item(3, 2).Coefficient);

                Call(mesh, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 40, 70, 0));
                // The label shows the same 1-based row and column as the click.
                Assert.Equal("Pozice kurzoru v mřížče: 3. řádek, 2. sloupec", Field<Label>(form, "labelClickPosition").Text);
            }
        }

        [Fact]
        public void StartAlgorithm_FillsGridAndSavesShownPicture()
        {
            using (MainForm form = new MainForm())
            {
                // Show is needed because Control.Visible reads false while the parent form is
                // hidden, and the back button's visibility is asserted below.
                form.Show();
                PictureBox mesh = Field<PictureBox>(form, "pictureBoxMesh");
                Call(mesh, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0));
                // Pixel (10, 10) is cell 1,1, and menu entry 11 is element index 8, which is "3a"
                // in the default structure.
                mesh.ContextMenu.MenuItems[11].PerformClick();
                Field<NumericUpDown>(form, "numericUpDownCoefficient").Value = 0.5m;
                // The run takes its coefficient and rule from these controls, as the stored values
                // asserted below show.
                Field<ComboBox>(form, "comboBoxRules").SelectedIndex = 2;

                Field<Button>(form, "buttonStartAlgorithm").PerformClick();

                Partition partition = DataService.Instance.GetPartition();
                Assert.All(partition.Items, x => Assert.NotNull(x.ElementName));
                // Only empty cells are filled, so the hand-placed 3a at 1,1 survives.
                Assert.Equal("3a", Item(1, 1).ElementName);
                Assert.Equal(2, partition.SelectedRule);
                Assert.Equal(0.5, partition.Coefficient);
                Assert.True(DataService.Instance.GetAlgorithmFinished());

                // The preview's double click opens this file.
                string pictureName = DataService.Instance.GetLastSavedPictureName();
                // The name joins the structure name, rows x columns, V with the rule and c with
                // the coefficient (either decimal separator, depending on culture), then date and
                // time digits.
                Assert.Matches(@"^Cernobila500_22x11_V2_c0[.,]5_\d{8}_\d\d_\d\d_\d\d\.png$", pictureName);
                using (Bitmap picture = new Bitmap(pictureName))
                using (Bitmap tile = new Bitmap(Path.Combine("obrazky", "3a.png")))
                {
                    // Tiles are 200 px here, so 11 by 22 cells give 2200 by 4400 px, and pixel
                    // (100, 100) falls inside tile 1,1, drawn from 3a.png.
                    Assert.Equal(new Size(11 * 200, 22 * 200), picture.Size);
                    Assert.Equal(tile.GetPixel(0, 0), picture.GetPixel(100, 100));
                }
                Assert.NotNull(Field<PictureBox>(form, "pictureBoxPicture").Image);
                Assert.True(Field<Button>(form, "buttonBackToPreviousPartition").Visible);
            }
        }

        [Fact]
        public void BackToPreviousPartition_RestoresGridBeforeRun()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                // A 2 x 3 grid with only cell 1,2 filled is the state the back button has to
                // return to.
                DataService.Instance.SetPartition(new Partition(2, 3, 0.75, 0, new List<PartitonItem>()));
                form.NewPartiton();
                DataService.Instance.UpdatePartitionItem(1, 2, "2b");
                Button back = Field<Button>(form, "buttonBackToPreviousPartition");

                Field<Button>(form, "buttonStartAlgorithm").PerformClick();
                Assert.All(DataService.Instance.GetPartition().Items, x => Assert.NotNull(x.ElementName));
                // Going back restores exactly the pre-run items, hides the button again and clears
                // the finished flag.
                back.PerformClick();

                Assert.Equal(new[] { "2b" }, DataService.Instance.GetPartition().Items.Where(x => x.ElementName != null).Select(x => x.ElementName));
                Assert.False(back.Visible);
                Assert.False(DataService.Instance.GetAlgorithmFinished());
            }
        }

        [Fact]
        public void NewPartition_WindowSetsEmptyGridOfEnteredSize()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                // The coefficient and rule have to survive the dialog; the placed element and the
                // saved picture name must not.
                DataService.Instance.SetCoefficient(1.25);
                DataService.Instance.SetSelectedRule(3);
                DataService.Instance.SetLastSavedPictureName("old.png");
                DataService.Instance.UpdatePartitionItem(1, 1, "1a");
                PartitionInputWindow window = new PartitionInputWindow(form);
                window.Show();
                Field<NumericUpDown>(window, "numericUpDownRowsCount").Value = 4;
                Field<NumericUpDown>(window, "numericUpDownColumnsCount").Value = 5;

                Field<Button>(window, "buttonConfirm").PerformClick();

                Partition partition = DataService.Instance.GetPartition();
                Assert.Equal(4, partition.RowsCount);
                Assert.Equal(5, partition.ColumnsCount);
                Assert.Equal(20, partition.Items.Count);
                Assert.All(partition.Items, x => Assert.Null(x.ElementName));
                Assert.Equal(1.25, partition.Coefficient);
                Assert.Equal(3, partition.SelectedRule);
                // 4 x 5 cells at 32 px give a 160 x 128 mesh.
                Assert.Equal(new Size(5 * 32, 4 * 32), Field<PictureBox>(form, "pictureBoxMesh").Size);
                Assert.Null(DataService.Instance.GetLastSavedPictureName());
                Assert.True(window.IsDisposed);
            }
        }

        [Fact]
        public void DrawFromSavedPartition_OnlyCompletePartitionCounts()
        {
            using (MainForm form = new MainForm())
            {
                // The fresh 22 x 11 grid still has empty cells, so it doesn't count as complete.
                Assert.False((bool)Call(form, "CheckFullPartition"));
                Partition partition = DataService.Instance.GetPartition();
                partition.Items.ToList().ForEach(x => DataService.Instance.UpdatePartitionItem(x.Row, x.Column, "1a"));
                Assert.True((bool)Call(form, "CheckFullPartition"));
                // " +" in the last cell, 22,11, marks a coefficient instead of an element, which
                // makes the grid incomplete again.
                DataService.Instance.UpdatePartitionItem(22, 11, " +");
                Assert.False((bool)Call(form, "CheckFullPartition"));
            }
        }

        [Fact]
        public void InformationAndHelp_OpenTheirWindows()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                Field<ToolStripMenuItem>(form, "toolStripMenuItemInformations").PerformClick();
                Field<ToolStripMenuItem>(form, "toolStripMenuItemHelp").PerformClick();

                // Both windows are in OpenForms after PerformClick has returned, so they open
                // modelessly; sorting the titles makes the check independent of the order they
                // opened in.
                Form[] opened = Application.OpenForms.Cast<Form>().Where(x => x is AboutForm || x is HelpForm).ToArray();
                Assert.Equal(new[] { "Informace", "Nápověda" }, opened.Select(x => x.Text).OrderBy(x => x));
                // They are closed so that they don't stay in OpenForms for later tests.
                foreach (Form window in opened)
                {
                    window.Close();
                }
            }
        }
    }
}
