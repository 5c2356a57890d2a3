/*
 * Starts the Windows Forms application with visual styles and runs frmMaster until that window
 * closes.
 */
using System;
using System.Windows.Forms;

namespace Live_Update
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMaster());
        }
    }
}
