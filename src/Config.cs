using System;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using App.Strings;

namespace Launcher
{
    /// <summary>
    /// The launcher's settings, and the check of the game server's status.
    /// </summary>
    public class Config
    {
        public static string Client_Game_Name = StringTable.GameName();
        public static string Server_Host = StringTable.ServerHost();
        public static int Server_Port = 8080;

        private readonly TextBlock statusText;

        public Config(TextBlock statusText)
        {
            this.statusText = statusText;
        }

        /// <summary>
        /// Shows whether the server accepts a TCP connection within three seconds; a refused or
        /// timed-out connection shows the offline text.
        /// </summary>
        public async Task UpdateStatusAsync()
        {
            bool online;
            using (TcpClient client = new TcpClient())
            using (CancellationTokenSource timeout = new CancellationTokenSource(TimeSpan.FromSeconds(3)))
            {
                try
                {
                    await client.ConnectAsync(Server_Host, Server_Port, timeout.Token);
                    online = true;
                }
                catch (Exception)
                {
                    online = false;
                }
            }
            statusText.Text = online ? StringTable.ServerOnline() : StringTable.ServerOffline();
        }
    }
}
