/*
 * Entry point: turns on visual styles and GDI text rendering, then runs the EctypeEditor form
 * until it closes.
 */
using System;
using System.Windows.Forms;

namespace MMOEctypeEditor
{
    public static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for its clipboard, drag-and-drop and
        /// common dialogs.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new EctypeEditor());
        }
    }
}
