/*
 * Shows usage help in one padded label filling a window centred on its owner: mouse editing of the
 * grid, running the algorithm, the PNG preview, restoring the previous grid and the partition
 * menu.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Structures.Forms
{
    /// <summary>
    /// Okno s nápovědou k používání aplikace.
    /// </summary>
    public class HelpForm : Form
    {
        #region "Pole"

        /// <summary>
        /// Text nápovědy.
        /// </summary>
        private Label labelHelp;

        #endregion


        #region "Konstruktor"

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public HelpForm()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Nastavení rozložení komponent okna.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelHelp = new Label();
            this.SuspendLayout();
            // 
            // labelHelp
            // 
            this.labelHelp.Dock = DockStyle.Fill;
            this.labelHelp.Font = new Font("Microsoft Sans Serif", 10F);
            this.labelHelp.Name = "labelHelp";
            this.labelHelp.Padding = new Padding(10);
            this.labelHelp.Text =
                "Levé tlačítko myši vloží do buňky mřížky náhodný element Struktury.\n" +
                "Pravé tlačítko myši otevře nabídku: prázdná buňka, kladný (+) či záporný (-) koeficient, " +
                "nebo zvolený element.\n\n" +
                "Zvolte pravidlo a koeficient a stiskněte \"Spustit algoritmus\". Algoritmus doplní " +
                "prázdné buňky, obraz se uloží jako PNG do pracovní složky a zobrazí v náhledu. " +
                "Dvojklik na náhled otevře uložený obrázek.\n\n" +
                "\"Návrat k předchozí partituře\" obnoví mřížku před během algoritmu.\n" +
                "Nabídka \"Partitura\" vytvoří novou partituru, uloží ji, načte ji nebo z ní rovnou vykreslí Strukturu.\n" +
                "\"Načíst definici Struktury\" načte jiný JSON soubor s definicí Struktury.";
            // 
            // HelpForm
            // 
            this.ClientSize = new Size(560, 320);
            this.Controls.Add(this.labelHelp);
            this.Name = "HelpForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Nápověda";
            this.ResumeLayout(false);
        }
    }
}
