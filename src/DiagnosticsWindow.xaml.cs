/*
 * Builds one block of diagnostic text when the window opens. It combines the machine and user
 * names, a generated identifier, WMI query results for motherboard, memory and graphics, and a
 * user identifier read from a file in the user profile. The constructor fills the text right after
 * loading the XAML, so every query runs synchronously before the window shows. Labels, queries and
 * property names all come from the string table.
 */
using System;
using System.Management;
using System.Windows;
using System.IO;
using App.Strings;

namespace Launcher
{
    public partial class DiagnosticsWindow : Window
    {
        /// <summary>
        /// Resolved once per window, from the user profile folder plus a file name from the string
        /// table.
        /// </summary>
        private readonly string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), StringTable.DataFileName());
        public DiagnosticsWindow()
        {
            InitializeComponent();
            PopulateDiagnostics();
        }

        private void PopulateDiagnostics()
        {
            Diagnostics.Text = StringTable.DiagnosticsHeader() + Environment.MachineName + StringTable.UserNameLabel() + Environment.UserName
            + StringTable.SystemIdLabel() + GetSystemUUID() + StringTable.MotherboardLabel() + GetMotherboardInfo() + StringTable.RamLabel() + GetRamInfo() + StringTable.GpuLabel() + GetGpuInfo() + StringTable.UserIdLabel() + ReadUserId();
        }

        /// <summary>
        /// A new GUID is generated on each call, so the value differs every time a window opens.
        /// </summary>
        private string GetSystemUUID()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Reports the property of the first object the query returns; if the query returns
        /// nothing, or the property is null, the fixed fallback is used.
        /// </summary>
        private string GetMotherboardInfo()
        {
            using (var searcher = new ManagementObjectSearcher(StringTable.MotherboardQuery()))
            {
                foreach (ManagementObject obj in searcher.Get())
                {
                    return obj[StringTable.MotherboardProperty()]?.ToString() ?? StringTable.UnknownMotherboard();
                }
            }
            return StringTable.UnknownMotherboard();
        }

        private string GetRamInfo()
        {
            using (var searcher = new ManagementObjectSearcher(StringTable.RamQuery()))
            {
                long totalMemory = 0;
                foreach (ManagementObject obj in searcher.Get())
                {
                    totalMemory += Convert.ToInt64(obj[StringTable.CapacityProperty()]);
                }
                // Capacities from every returned object are summed in bytes, then truncated to
                // megabytes, e.g. 8,589,934,592 bytes gives 8192; no results gives 0.
                long totalMemoryMB = totalMemory / (1024 * 1024);
                return totalMemoryMB.ToString();
            }
        }

        private string GetGpuInfo()
        {
            string gpuInfo = StringTable.GpuHeader();
            using (var searcher = new ManagementObjectSearcher(StringTable.GpuQuery()))
            {
                foreach (ManagementObject obj in searcher.Get())
                {
                    // Each adapter appends one formatted entry; both memory values are truncated
                    // to whole gibibytes, so under 1 GiB shows as 0.
                    gpuInfo += string.Format(StringTable.GpuFormat(), obj[StringTable.GpuNameProperty()], Convert.ToInt64(obj[StringTable.GpuMemoryProperty()]) / (1024 * 1024 * 1024), Convert.ToInt64(obj[StringTable.GpuSecondMemoryProperty()]) / (1024 * 1024 * 1024));
                }
            }
            return gpuInfo.Trim();
        }

        private string ReadUserId()
        {
            if (File.Exists(dataPath))
            {
                // The trimmed file contents are shown; a missing file yields the fixed message.
                string userId = File.ReadAllText(dataPath).Trim();
                return userId;
            }
            return StringTable.NoUserIdMessage();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
