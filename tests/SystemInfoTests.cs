/*
 * Checks the SystemInfo values against what the runtime and DNS report, and checks that MainForm's
 * label shows each value after its name. The time test changes the shared refresh setting and the
 * static time zone flag, so it restores both in a finally block to keep the other tests on the
 * defaults.
 */
using System;
using System.Linq;
using System.Net;
using Xunit;

namespace SystemInfo.Tests
{
    public class SystemInfoTests
    {
        /// <summary>
        /// Matches a time with seconds, such as 3:04:05.
        /// </summary>
        private const string m_seconds = @"\d+:\d\d:\d\d";

        [Fact]
        public void TimeShowsZoneByDefaultAndSecondsOnlyAtRapidUpdates()
        {
            try
            {
                // The expected suffix is the UTC offset in hours inside brackets, such as " (-5)"
                // or " (5.5)".
                string offset = String.Format(" ({0})", TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalHours);
                Assert.Matches(@"^\S+ \S+( [AP]M)? [^a-z\s]* \(", SystemInfo.Time);
                Assert.EndsWith(offset, SystemInfo.Time);
                Assert.DoesNotMatch(m_seconds, SystemInfo.Time);

                // The indexer sets the value in memory only, and with a 500 ms interval the time
                // is expected to carry seconds.
                Properties.Settings.Default["UpdateFreq"] = 500;
                Assert.Matches(m_seconds, SystemInfo.Time);

                SystemInfo.ShowTimeZone = false;
                Assert.Matches(@"^\S+ " + m_seconds + @"( [AP]M)?$", SystemInfo.Time);
            }
            finally
            {
                Properties.Settings.Default["UpdateFreq"] = 1000;
                SystemInfo.ShowTimeZone = true;
            }
        }

        [Fact]
        public void OSVersionOnUnixTakesTheLastBranch()
        {
            Version version = Environment.OSVersion.Version;
            // The expected text is Windows followed by the major and minor version numbers, such
            // as Windows 6.1.
            Assert.Equal(String.Format("Windows {0}.{1}", version.Major, version.Minor), SystemInfo.OSVersion);
        }

        [Fact]
        public void IPAddressJoinsTheHostsAddresses()
        {
            string[] addresses = Dns.GetHostEntry(Dns.GetHostName()).AddressList.Select(a => a.ToString()).ToArray();
            Assert.Equal(String.Join(", ", addresses), SystemInfo.IPAddress);
        }

        [Fact]
        public void CountersShowANumberWithTheirUnit()
        {
            Assert.Matches(@"^\d+%$", SystemInfo.ProcessorUsage);
            Assert.Matches(@"^\d+[.,]\d% Free$", SystemInfo.DiskUsage);
            Assert.Matches(@"^[\d.,]+MB Free$", SystemInfo.MemoryUsage);
        }

        [Fact]
        public void UserDomainIsDomainBackslashUser()
        {
            Assert.Equal(Environment.UserDomainName + @"\" + Environment.UserName, SystemInfo.UserDomain);
        }

        [Fact]
        public void MainFormShowsEachValueAfterItsName()
        {
            using (MainForm form = new MainForm())
            {
                // The label is the form's only control, so it sits at index 0.
                string shown = form.Controls[0].Text;
                Assert.Contains("Machine: " + SystemInfo.MachineName, shown);
                Assert.Contains("User: " + SystemInfo.UserDomain, shown);
                Assert.Contains("OS: " + SystemInfo.OSVersion, shown);
            }
        }
    }
}
