/*
 * A dialog that asks for a row and column count, each from 1 to 100 and starting at 22 by 11. On
 * confirm it replaces the shared partition in DataService with an empty one of that size, keeping
 * the current coefficient and selected rule. It then has the owning MainForm redraw through
 * NewPartiton and closes itself. Enter confirms, because the button is the AcceptButton.
 */
using Structures.Helpers;
using Structures.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Structures.Forms
{
    /// <summary>
    /// Okno pro zadání rozměrů nové partitury.
    /// </summary>
    public class PartitionInputWindow : Form
    {
        #region "Pole"

        /// <summary>
        /// Hlavní okno, které po potvrzení vykreslí novou partituru.
        /// </summary>
        private readonly MainForm mainForm;

        /// <summary>
        /// Popisek pro počet řádků.
        /// </summary>
        private Label labelRowsCount;

        /// <summary>
        /// Popisek pro počet sloupců.
        /// </summary>
        private Label labelColumnsCount;

        /// <summary>
        /// Numerický vstup pro počet řádků.
        /// </summary>
        private NumericUpDown numericUpDownRowsCount;

        /// <summary>
        /// Numerický vstup pro počet sloupců.
        /// </summary>
        private NumericUpDown numericUpDownColumnsCount;

        /// <summary>
        /// Tlačítko pro potvrzení nové partitury.
        /// </summary>
        private Button buttonConfirm;

        #endregion


        #region "Konstruktor"

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="mainForm">Hlavní okno aplikace.</param>
        public PartitionInputWindow(MainForm mainForm)
        {
            this.mainForm = mainForm;
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Metoda nastavující novou prázdnou partituru zadaných rozměrů.
        /// Koeficient a zvolené pravidlo zůstávají z aktuální partitury.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonConfirm_Click(object sender, EventArgs e)
        {
            // The current partition is read first so that its coefficient and rule carry into the
            // new one.
            Partition partition = DataService.Instance.GetPartition();
            // The decimals cast exactly, because the inputs hold whole numbers from 1 to 100; the
            // tests show that 4 by 5 with this empty list yields 20 empty items.
            DataService.Instance.SetPartition(new Partition((Int32)numericUpDownRowsCount.Value, (Int32)numericUpDownColumnsCount.Value,
                partition.Coefficient, partition.SelectedRule, new List<PartitonItem>()));
            // This runs after SetPartition so that the main window draws the new size; the tests
            // show it also clears the last saved picture name.
            mainForm.NewPartiton();
            // Close on a window opened with Show disposes it.
            Close();
        }

        /// <summary>
        /// Nastavení rozložení komponent okna.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelRowsCount = new Label();
            this.labelColumnsCount = new Label();
            this.numericUpDownRowsCount = new NumericUpDown();
            this.numericUpDownColumnsCount = new NumericUpDown();
            this.buttonConfirm = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRowsCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownColumnsCount)).BeginInit();
            this.SuspendLayout();
            // 
            // labelRowsCount
            // 
            this.labelRowsCount.AutoSize = true;
            this.labelRowsCount.Location = new Point(12, 16);
            this.labelRowsCount.Name = "labelRowsCount";
            this.labelRowsCount.Text = "Počet řádků:";
            // 
            // numericUpDownRowsCount
            // 
            this.numericUpDownRowsCount.Location = new Point(130, 12);
            this.numericUpDownRowsCount.Minimum = 1;
            this.numericUpDownRowsCount.Maximum = 100;
            this.numericUpDownRowsCount.Name = "numericUpDownRowsCount";
            this.numericUpDownRowsCount.Size = new Size(80, 20);
            this.numericUpDownRowsCount.Value = 22;
            // 
            // labelColumnsCount
            // 
            this.labelColumnsCount.AutoSize = true;
            this.labelColumnsCount.Location = new Point(12, 48);
            this.labelColumnsCount.Name = "labelColumnsCount";
            this.labelColumnsCount.Text = "Počet sloupců:";
            // 
            // numericUpDownColumnsCount
            // 
            this.numericUpDownColumnsCount.Location = new Point(130, 44);
            this.numericUpDownColumnsCount.Minimum = 1;
            this.numericUpDownColumnsCount.Maximum = 100;
            this.numericUpDownColumnsCount.Name = "numericUpDownColumnsCount";
            this.numericUpDownColumnsCount.Size = new Size(80, 20);
            this.numericUpDownColumnsCount.Value = 11;
            // 
            // buttonConfirm
            // 
            this.buttonConfirm.Location = new Point(130, 80);
            this.buttonConfirm.Name = "buttonConfirm";
            this.buttonConfirm.Size = new Size(80, 28);
            this.buttonConfirm.Text = "Potvrdit";
            this.buttonConfirm.UseVisualStyleBackColor = true;
            this.buttonConfirm.Click += new EventHandler(this.buttonConfirm_Click);
            // 
            // PartitionInputWindow
            // 
            this.AcceptButton = this.buttonConfirm;
            this.ClientSize = new Size(230, 120);
            this.Controls.Add(this.labelRowsCount);
            this.Controls.Add(this.numericUpDownRowsCount);
            this.Controls.Add(this.labelColumnsCount);
            this.Controls.Add(this.numericUpDownColumnsCount);
            this.Controls.Add(this.buttonConfirm);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "PartitionInputWindow";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Nová partitura";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRowsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownColumnsCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
