using System;
using System.Windows.Forms;

namespace Excel2CSPro
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // MainForm reads the command line itself once it is shown.
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
