/*
 * Keeps the launcher's fixed texts as static methods, each returning one literal. The callers
 * shown are Config and the cleanup service. Config takes the game name, the server host and the
 * online and offline texts. The cleanup service downloads its list from CleanupListUrl. The other
 * methods hold display texts, links, a file name and the parts of WMI queries, and several of them
 * are meant to be joined with other text.
 */
namespace App.Strings
{
    public static class StringTable
    {
        public static string StartupUri()
        {
            return "MainWindow.xaml";
        }

        public static string TitlePrefix()
        {
            return "Launcher - ";
        }

        /// <summary>
        /// Config.Client_Game_Name reads this once in its static initializer, so a new value shows
        /// only after the program starts again.
        /// </summary>
        public static string GameName()
        {
            return "Game";
        }

        public static string GameExecutableName()
        {
            return "Game.exe";
        }

        public static string GameProcessName()
        {
            return "Game";
        }

        /// <summary>
        /// Both download URLs use the same host, and the same port 8080, as ServerHost paired with
        /// Config.Server_Port. The cleanup list is plain text with one relative path a line.
        /// </summary>
        public static string NewsUrl()
        {
            return "http://127.0.0.1:8080/news.json";
        }

        public static string CleanupListUrl()
        {
            return "http://127.0.0.1:8080/cleanup.txt";
        }

        /// <summary>
        /// Config pairs this host with Server_Port and checks the server's status with a TCP
        /// connect. The cleanup test also listens on this address and port.
        /// </summary>
        public static string ServerHost()
        {
            return "127.0.0.1";
        }

        public static string ServerOnline()
        {
            return "Server online";
        }

        public static string ServerOffline()
        {
            return "Server offline";
        }

        public static string StatusRunning()
        {
            return "Game running";
        }

        public static string StatusStopped()
        {
            return "Game not running";
        }

        public static string LaunchButtonIdleText()
        {
            return "Play";
        }

        public static string LaunchButtonRunningText()
        {
            return "Running";
        }

        public static string GameAlreadyRunningMessage()
        {
            return "The game is already running.";
        }

        public static string GameNotFoundMessage()
        {
            return "The game was not found in the launcher's folder.";
        }

        /// <summary>
        /// These error messages end in a colon and a space, so any text appended to them follows on
        /// the same line.
        /// </summary>
        public static string GameStartErrorMessage()
        {
            return "Could not start the game: ";
        }

        public static string OpenLinkErrorMessage()
        {
            return "Could not open the link: ";
        }

        public static string PresenceErrorMessage()
        {
            return "Could not update the Discord presence: ";
        }

        public static string ErrorCaption()
        {
            return "Error";
        }

        public static string InfoCaption()
        {
            return "Information";
        }

        public static string DiscordAppId()
        {
            return "000000000000000000";
        }

        public static string PresenceState()
        {
            return "In game";
        }

        public static string PresenceDetails()
        {
            return "Started from the launcher";
        }

        public static string PresenceImageKey()
        {
            return "logo";
        }

        public static string PresenceLargeImageText()
        {
            return "Game";
        }

        public static string PresenceSmallImageText()
        {
            return "Launcher";
        }

        public static string WebsiteUrl()
        {
            return "https://example.com/";
        }

        public static string DiscordUrl()
        {
            return "https://discord.com/";
        }

        public static string YouTubeUrl()
        {
            return "https://www.youtube.com/";
        }

        public static string DataFileName()
        {
            return "launcher_user_id.txt";
        }

        /// <summary>
        /// The header and each label after it start with a newline, so joining header, value,
        /// label, value and so on gives one field a line.
        /// </summary>
        public static string DiagnosticsHeader()
        {
            return "Diagnostics\nMachine name: ";
        }

        public static string UserNameLabel()
        {
            return "\nUser name: ";
        }

        public static string SystemIdLabel()
        {
            return "\nSystem ID: ";
        }

        public static string MotherboardLabel()
        {
            return "\nMotherboard: ";
        }

        public static string RamLabel()
        {
            return "\nRAM (MiB): ";
        }

        public static string GpuLabel()
        {
            return "\nGPU: ";
        }

        public static string UserIdLabel()
        {
            return "\nUser ID: ";
        }

        public static string NoUserIdMessage()
        {
            return "none saved";
        }

        public static string UnknownMotherboard()
        {
            return "unknown";
        }

        /// <summary>
        /// Each WMI query selects exactly the property that its matching property method names,
        /// such as Product for Win32_BaseBoard and Capacity for Win32_PhysicalMemory.
        /// </summary>
        public static string MotherboardQuery()
        {
            return "SELECT Product FROM Win32_BaseBoard";
        }

        public static string MotherboardProperty()
        {
            return "Product";
        }

        public static string RamQuery()
        {
            return "SELECT Capacity FROM Win32_PhysicalMemory";
        }

        public static string CapacityProperty()
        {
            return "Capacity";
        }

        /// <summary>
        /// Selects the adapter name and two memory values. GpuNameProperty, GpuMemoryProperty and
        /// GpuSecondMemoryProperty each name one of these columns.
        /// </summary>
        public static string GpuQuery()
        {
            return "SELECT Name, AdapterRAM, MaxMemorySupported FROM Win32_VideoController";
        }

        public static string GpuHeader()
        {
            return "";
        }

        public static string GpuNameProperty()
        {
            return "Name";
        }

        public static string GpuMemoryProperty()
        {
            return "AdapterRAM";
        }

        public static string GpuSecondMemoryProperty()
        {
            return "MaxMemorySupported";
        }

        /// <summary>
        /// A composite format with three arguments: the name, then two sizes in GiB. The trailing
        /// space keeps several formatted results apart when they are written back to back.
        /// </summary>
        public static string GpuFormat()
        {
            return "{0} ({1} GiB, up to {2} GiB) ";
        }
    }
}
