/*
 * Starts the Windows Forms message loop with a ClientForm1 as main window.
 */
using System;
using System.Windows.Forms;

namespace LantaLia
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new ClientForm1());
        }
    }
}
