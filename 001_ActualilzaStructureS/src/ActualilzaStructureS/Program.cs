/*
 * Enables visual styles, makes controls default to GDI text rendering, and then runs the message
 * loop until Frm_obtania_actualizador closes.
 */
using System;
using System.Windows.Forms;

namespace ActualilzaStructureS
{
    internal static class Program
    {
        /// <summary>
        /// Punto de entrada principal del actualizador.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Frm_obtania_actualizador());
        }
    }
}
