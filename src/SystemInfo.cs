/*
 * Collects host status as display-ready strings through static properties that read Environment,
 * DNS, the process list and three performance counters. The counters are created once, when the
 * class is first used, and every read shares them, so each NextValue call samples the same counter
 * objects. Time picks its format from the UpdateFreq setting and from the ShowTimeZone flag, which
 * callers can change between reads. Abbreviate shortens time-zone and service-pack names for Time
 * and OSVersion.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net;

namespace SystemInfo
{
    internal class SystemInfo
    {
        public static bool ShowTimeZone
        {
            get { return m_showTimeZone; }
            set { m_showTimeZone = value; }
        }

        /// <summary>
        /// Starts true, so Time appends the zone name and UTC offset until a caller clears it.
        /// </summary>
        private static bool m_showTimeZone = true;
        /// <summary>
        /// "G" includes seconds and is used when UpdateFreq is 500 or less; "g" omits seconds and
        /// is used above 500.
        /// </summary>
        private static readonly string m_timeFormatRapid = "G";
        private static readonly string m_timeFormatSlow = "g";

        #region string decorators

        /// <summary>
        /// Strips lowercase ASCII letters and whitespace, keeping capitals, digits and punctuation,
        /// so "Service Pack 2" becomes "SP2". Lowercase letters outside a–z are kept.
        /// </summary>
        private static string Abbreviate(string str)
        {
            // removes lowers to create the abbreviation eg Windows -> W, Ultimate Edition -> UE
            System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex("[a-z\\s]");
            return regEx.Replace(str, "");
        }

        #endregion

        #region properties

        public static string IPAddress
        {
            get
            {
                string ipAddr = "";
                // Resolves the machine's own host name and joins every returned address, IPv6
                // included. An empty address list gives an empty string.
                IPHostEntry ipEntry = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress addr in ipEntry.AddressList)
                {
                    // The separator is added only after the first address, so two addresses give
                    // "a, b" with no leading comma.
                    if (!String.IsNullOrEmpty(ipAddr))
                    {
                        ipAddr += ", ";
                    }
                    ipAddr += addr.ToString();
                }
                return ipAddr;
            }
        }

        /// <summary>
        /// Processor time is a rate counter, so a reading needs two samples. The first NextValue
        /// usually returns 0, and later values cover the interval since the previous read.
        /// </summary>
        private static PerformanceCounter cpuCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
        public static string ProcessorUsage
        {
            get
            {
                // Note that calling NextValue has the side effect of changing the underlying counter
                string cpuVal = cpuCounter.NextValue().ToString("F00") + "%";
                return cpuVal;
            }
        }

        /// <summary>
        /// The "_Total" instance reports free space across all logical disks, shown with one
        /// decimal place, such as "42.5% Free".
        /// </summary>
        private static PerformanceCounter diskCounter = new PerformanceCounter("LogicalDisk", "% Free Space", "_Total");
        public static string DiskUsage
        {
            get
            {
                string diskUsageVal = diskCounter.NextValue().ToString("F01") + "% Free";
                return diskUsageVal;
            }
        }

        private static PerformanceCounter ramCounter = new PerformanceCounter("Memory", "Available MBytes");
        public static string MemoryUsage
        {
            get
            {
                // The float is concatenated with no format string, so any fractional part is
                // printed as-is.
                string availRamVal = ramCounter.NextValue() + "MB Free";
                return availRamVal;
            }
        }

        public static string ProcessCount
        {
            get
            {
                // Counts the processes visible at the moment of the call, so the result changes
                // between reads.
                string processCount = Process.GetProcesses().Length.ToString();
                return processCount;
            }
        }

        public static string UserDomain
        {
            get
            {
                string user = "";
                // Adds the "DOMAIN\" prefix only when a domain name is present; otherwise only the
                // user name is returned.
                if (!String.IsNullOrEmpty(Environment.UserDomainName))
                {
                    user = Environment.UserDomainName + @"\";
                }
                user += Environment.UserName;
                return user;
            }
        }

        public static string MachineName
        {
            get
            {
                return Environment.MachineName;
            }
        }

        public static string Time
        {
            get
            {
                DateTime now = DateTime.Now;
                // With UpdateFreq 1000 the "g" format is chosen, because 1000 > 500; with
                // UpdateFreq 250, "G" is chosen and seconds are shown.
                String format = (Properties.Settings.Default.UpdateFreq > 500) ?
                    m_timeFormatSlow : m_timeFormatRapid;

                String time = now.ToString(format);
                // When the flag is set, the plain time is replaced by "time zone (offset)". For
                // example, "Pacific Daylight Time" abbreviates to "PDT", and an offset of -7 hours
                // gives "(-7)". Half-hour offsets show as "(5.5)".
                if (m_showTimeZone)
                {
                    // hack to produce the time zone name since .ToString("z") is producing the UTC offset
                    String timeZone = Abbreviate(TimeZone.CurrentTimeZone.IsDaylightSavingTime(now) ?
                        TimeZone.CurrentTimeZone.DaylightName : TimeZone.CurrentTimeZone.StandardName);
                    // The time is formatted again here instead of reusing the earlier string, but
                    // both calls use the same now value and format.
                    time = String.Format("{0} {1} ({2})",
                        now.ToString(format), timeZone, TimeZone.CurrentTimeZone.GetUtcOffset(now).TotalHours);
                }

                return time;
            }
        }

        public static string OSVersion
        {
            get
            {
                string osVer = "";
                // Maps the platform and version numbers to a marketing name. Unmatched
                // combinations fall back to numeric forms such as "Windows NT 6.1".
                switch (Environment.OSVersion.Platform)
                {
                    case PlatformID.Win32NT:
                        {
                            // Major 4 or lower gives a numeric NT name. Only 5.0, 5.1, 5.2 and 6.0
                            // are mapped to names.
                            if (Environment.OSVersion.Version.Major <= 4)
                            {
                                osVer = string.Format("Windows NT {0}.{1}",
                                    Environment.OSVersion.Version.Major, Environment.OSVersion.Version.Minor);
                            }
                            else if (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor == 0)
                            {
                                osVer = "Windows 2000";
                            }
                            else if (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor == 1)
                            {
                                osVer = "Windows XP";
                            }
                            else if (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor == 2)
                            {
                                osVer = "Windows 2003";
                            }
                            else if (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor == 0)
                            {
                                osVer = "Windows Vista";
                            }
                            else
                            {
                                osVer = string.Format("Windows NT {0}.{1}",
                                    Environment.OSVersion.Version.Major, Environment.OSVersion.Version.Minor);
                            }
                            break;
                        }
                    case PlatformID.Win32Windows:
                        {
                            // Only minor versions 0, 10 and 90 are mapped; any other minor leaves
                            // osVer empty before the service pack is appended.
                            if (Environment.OSVersion.Version.Minor == 0)
                            {
                                osVer = "Windows 95";
                            }
                            else if (Environment.OSVersion.Version.Minor == 10)
                            {
                                osVer = "Windows 98";
                            }
                            else if (Environment.OSVersion.Version.Minor == 90)
                            {
                                osVer = "Windows Me";
                            }
                            break;
                        }
                    case PlatformID.WinCE:
                        {
                            osVer = String.Format("Windows CE {0}.{1}",
                                Environment.OSVersion.Version.Major, Environment.OSVersion.Version.Minor);
                            break;
                        }
                    default:
                        {
                            osVer = String.Format("Windows {0}.{1}",
                                Environment.OSVersion.Version.Major, Environment.OSVersion.Version.Minor);
                            break;
                        }
                }
                // The abbreviated service pack is appended after a space, so XP with "Service Pack
                // 3" gives "Windows XP SP3".
                if (!String.IsNullOrEmpty(Environment.OSVersion.ServicePack))
                {
                    osVer += " " + Abbreviate(Environment.OSVersion.ServicePack);
                }
                return osVer;
            }
        }
        #endregion
    }
}
