/*
 * Starts the program by running the single MovieExplorer window's message loop.
 */
using System;
using System.Windows.Forms;

namespace IxteRen
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(MovieExplorer.Instance);
        }
    }
}
