/*
 * A small topmost dialog with no control box or taskbar entry that shows a centred "working,
 * please wait" message. It has no way to close itself, so the code that shows it must close it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Structures.Forms
{
    /// <summary>
    /// Malé okno oznamující uživateli, že aplikace pracuje.
    /// </summary>
    public class BusyWindow : Form
    {
        #region "Pole"

        /// <summary>
        /// Popisek se zprávou pro uživatele.
        /// </summary>
        private Label labelBusy;

        #endregion


        #region "Konstruktor"

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public BusyWindow()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Nastavení rozložení komponent okna.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelBusy = new Label();
            this.SuspendLayout();
            // 
            // labelBusy
            // 
            this.labelBusy.Dock = DockStyle.Fill;
            this.labelBusy.Font = new Font("Microsoft Sans Serif", 12F);
            this.labelBusy.Name = "labelBusy";
            this.labelBusy.Text = "Pracuji, čekejte prosím...";
            this.labelBusy.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // BusyWindow
            // 
            this.ClientSize = new Size(320, 90);
            this.ControlBox = false;
            this.Controls.Add(this.labelBusy);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "BusyWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Struktury";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
