/*
 * Copies the time zone setting onto SystemInfo before the form fills its first values.
 */
using System;
using System.Windows.Forms;

namespace SystemInfo
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            SystemInfo.ShowTimeZone = Properties.Settings.Default.ShowTimeZone;
            Application.Run(new MainForm());
        }
    }
}
