/*
 * Runs a Conversion window and hands it the first command-line argument when there is one.
 */
using System;
using System.Windows.Forms;

namespace StpConverStl
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(args.Length > 0 ? new Conversion(args[0]) : new Conversion());
        }
    }
}
