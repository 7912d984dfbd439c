/*
 * Shows a fixed text about the application, covering loading a structure definition and a grid,
 * filling the grid and saving the composed picture, in one padded label filling a window centred
 * on its owner.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Structures.Forms
{
    /// <summary>
    /// Okno s informacemi o aplikaci.
    /// </summary>
    public class AboutForm : Form
    {
        #region "Pole"

        /// <summary>
        /// Text s informacemi.
        /// </summary>
        private Label labelAbout;

        #endregion


        #region "Konstruktor"

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public AboutForm()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Nastavení rozložení komponent okna.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelAbout = new Label();
            this.SuspendLayout();
            // 
            // labelAbout
            // 
            this.labelAbout.Dock = DockStyle.Fill;
            this.labelAbout.Font = new Font("Microsoft Sans Serif", 10F);
            this.labelAbout.Name = "labelAbout";
            this.labelAbout.Padding = new Padding(10);
            this.labelAbout.Text =
                "Struktury - diplomová práce Jan Novák 2017\n\n" +
                "Aplikace načte definici Struktury (dlaždice ve skupinách s barevnými a tvarovanými okraji " +
                "a pravidla jejich navazování) a partituru (mřížku buněk). Algoritmus vyplní mřížku " +
                "dlaždicemi a aplikace z nich složí a uloží výsledný obraz.";
            // 
            // AboutForm
            // 
            this.ClientSize = new Size(480, 180);
            this.Controls.Add(this.labelAbout);
            this.Name = "AboutForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Informace";
            this.ResumeLayout(false);
        }
    }
}
