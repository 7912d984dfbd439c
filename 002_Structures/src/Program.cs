using Structures.Forms;
using System;
using System.Windows.Forms;

namespace Structures
{
    /// <summary>
    /// Vstupní bod aplikace.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Spuštění hlavního okna aplikace.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
