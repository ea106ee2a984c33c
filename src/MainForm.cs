/*
 * Shows the static SystemInfo values in one auto-sized label, rewritten in the constructor and
 * again on each timer tick at the interval read from the settings, while the window grows and
 * shrinks to fit the text.
 */
using System;
using System.Windows.Forms;

namespace SystemInfo
{
    /// <summary>
    /// The main window: every value of SystemInfo on its own line after its name, filled when it
    /// opens and again every UpdateFreq milliseconds.
    /// </summary>
    internal class MainForm : Form
    {
        private readonly Label m_values = new Label();
        private readonly Timer m_timer = new Timer();

        public MainForm()
        {
            Text = "SystemInfo";
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_values.AutoSize = true;
            m_values.Padding = new Padding(8);
            Controls.Add(m_values);
            // Filled before the timer starts, so the values show as soon as the window opens.
            FillValues();

            // Read once here, so later setting changes don't alter the interval.
            m_timer.Interval = Properties.Settings.Default.UpdateFreq;
            m_timer.Tick += delegate { FillValues(); };
            m_timer.Start();
        }

        private void FillValues()
        {
            // Index 0 is the line break, so the values take indexes 1 to 9.
            m_values.Text = String.Format(
                "Time: {1}{0}OS: {2}{0}IP address: {3}{0}CPU: {4}{0}Disk free: {5}{0}" +
                "Memory free: {6}{0}Processes: {7}{0}User: {8}{0}Machine: {9}",
                Environment.NewLine, SystemInfo.Time, SystemInfo.OSVersion, SystemInfo.IPAddress,
                SystemInfo.ProcessorUsage, SystemInfo.DiskUsage, SystemInfo.MemoryUsage,
                SystemInfo.ProcessCount, SystemInfo.UserDomain, SystemInfo.MachineName);
        }
    }
}
