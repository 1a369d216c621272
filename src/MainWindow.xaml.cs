/*
 * Drives the launcher window: it sets up Discord rich presence, a five-second polling timer,
 * server status, background file cleanup and a news feed, then lets the user start the game
 * executable and open links. Launching stores the started process in gameProcess and sets
 * isGameRunning, and each timer tick clears that flag once the process has exited, which keeps the
 * launch button text in step. Closing the window kills a still-running game that this window
 * started, and then shuts down Discord. The borderless window is dragged by capturing the mouse on
 * left-button down and moving the window on each mouse move.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;
using Newtonsoft.Json;
using App.Strings;
using Launcher.Services;

namespace Launcher
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// A DispatcherTimer raises Tick on the dispatcher thread, so Timer_Tick can update
        /// controls directly.
        /// </summary>
        private DispatcherTimer timer;
        private ObservableCollection<NewsItem> newsItems;
        /// <summary>
        /// LoadNewsAsync replaces this collection as a whole; the list shows a sorted copy of it,
        /// not the collection itself.
        /// </summary>
        public ObservableCollection<NewsItem> NewsItems
        {
            get { return newsItems; }
            set { newsItems = value; }
        }
        /// <summary>
        /// The cursor position in window coordinates at the start of a drag. It is not updated
        /// while dragging, because the window moves with the cursor and the offset stays constant.
        /// </summary>
        private Point mousePosition;
        private Process gameProcess;
        private bool isDragging = false;
        /// <summary>
        /// Set only by StartGame after a successful start, and cleared only by CheckGameStatus once
        /// gameProcess has exited.
        /// </summary>
        private bool isGameRunning = false;

        public MainWindow()
        {
            // Must run first, because UpdateLaunchButtonText and the title assignment use named
            // controls that it creates.
            InitializeComponent();
            InitDiscordRpc();
            InitializeTimer();
            UpdateLaunchButtonText();

            TitleText.Text = StringTable.TitlePrefix() + Config.Client_Game_Name;

            Loaded += MainWindow_Loaded;

            // Runs the cleanup on the thread pool without awaiting it, so the constructor does not
            // block.
            Task.Run(async () => await CheckFilesAsync());

            // An async void call returns at its first await, and the rest of the method resumes on
            // the UI thread.
            LoadNewsAsync();
        }
        private void DiagnosticsButton_Click(object sender, RoutedEventArgs e)
        {
            DiagnosticsWindow diagnosticsWindow = new DiagnosticsWindow();
            diagnosticsWindow.ShowDialog();
        }
        private async void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Each status refresh builds a new Config around the status text block.
            await new Config(ServerStatusText).UpdateStatusAsync();
        }
        /// <summary>
        /// Downloads the news JSON, deserializes it and shows the items newest first. Any exception
        /// is caught and leaves NewsList as it was, including a network error, bad JSON, or a null
        /// result from deserializing the literal null, which fails at OrderByDescending.
        /// </summary>
        private async void LoadNewsAsync()
        {
            try
            {
                string apiEndpoint = StringTable.NewsUrl();
                string newsData = string.Empty;

                using (HttpClient httpClient = new HttpClient())
                {
                    newsData = await httpClient.GetStringAsync(apiEndpoint);
                }
                NewsItems = JsonConvert.DeserializeObject<ObservableCollection<NewsItem>>(newsData);

                // ToList makes a separate sorted copy, so later changes to NewsItems do not appear
                // in the list.
                NewsList.ItemsSource = NewsItems.OrderByDescending(item => item.Date).ToList();
            }
            catch (Exception)
            {
            }
        }
        private void LinkTextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Opens a link only when it parses as an absolute http or https URI. For example, a
            // relative value such as news/1 or a mailto: address is ignored.
            if (sender is TextBlock textBlock && textBlock.DataContext is NewsItem newsItem)
            {
                string link = newsItem.AdditionalInfo;
                if (!string.IsNullOrEmpty(link)
                    && Uri.TryCreate(link, UriKind.Absolute, out Uri uri)
                    && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    OpenLink(uri.AbsoluteUri);
                }
            }
        }
        private void InitDiscordRpc()
        {
            // Passes no handler table, turns off auto-registration and gives no Steam id.
            DiscordRpc.Discord_Initialize(StringTable.DiscordAppId(), IntPtr.Zero, false, null);
        }
        private void InitializeTimer()
        {
            timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(5);
            timer.Tick += Timer_Tick;
            timer.Start();
        }
        private void Timer_Tick(object sender, EventArgs e)
        {
            // The status text follows any process with this name, even one not started here,
            // while the button text follows only gameProcess.
            bool isGameProcessRunning = IsProcessRunning(StringTable.GameProcessName());
            // The status text is updated before callbacks run and before the exit check, so it
            // reflects the process list at this tick.
            Status.Text = isGameProcessRunning ? StringTable.StatusRunning() : StringTable.StatusStopped();
            DiscordRpc.Discord_RunCallbacks();
            CheckGameStatus();
        }
        private bool IsProcessRunning(string processName)
        {
            // Each returned Process holds an OS handle and is disposed. The array length is still
            // valid after that, so the count comes from it.
            Process[] processes = Process.GetProcessesByName(processName);
            foreach (Process process in processes)
            {
                process.Dispose();
            }
            return processes.Length > 0;
        }
        private void CheckGameStatus()
        {
            // Applies only when the game was started from this window; until then gameProcess is
            // null and the flag stays as it is.
            if (gameProcess != null && gameProcess.HasExited)
            {
                isGameRunning = false;
                UpdateLaunchButtonText();
            }
        }
        public void UpdatePresence(string state, string details)
        {
            var discordPresence = new DiscordRpc.RichPresence();
            discordPresence.state = state;
            discordPresence.details = details;
            // Resets on every call, so the elapsed time shown counts from the latest presence
            // update.
            discordPresence.startTimestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            discordPresence.largeImageKey = StringTable.PresenceImageKey();
            discordPresence.largeImageText = StringTable.PresenceLargeImageText();
            discordPresence.smallImageKey = StringTable.PresenceImageKey();
            discordPresence.smallImageText = StringTable.PresenceSmallImageText();
            discordPresence.instance = 1;

            try
            {
                // A failure from the native call, such as a missing library, is shown in a message
                // box and not passed on.
                DiscordRpc.Discord_UpdatePresence(ref discordPresence);
            }
            catch (Exception ex)
            {
                MessageBox.Show(StringTable.PresenceErrorMessage() + ex.Message, StringTable.ErrorCaption(), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        protected override void OnClosed(EventArgs e)
        {
            // Only a game started from this window is killed; a game process started elsewhere is
            // left running.
            if (gameProcess != null && !gameProcess.HasExited)
            {
                gameProcess.Kill();
            }
            DiscordRpc.Discord_Shutdown();
            timer.Stop();
            base.OnClosed(e);
        }
        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }
        private void Play_Click(object sender, RoutedEventArgs e)
        {
            // The cleanup is not awaited, so the launch check below can run while it is still in
            // progress.
            Task.Run(async () => await CheckFilesAsync());
            if (!isGameRunning)
            {
                StartGame();
            }
            else
            {
                MessageBox.Show(StringTable.GameAlreadyRunningMessage(), StringTable.InfoCaption(), MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        private async Task CheckFilesAsync()
        {
            await new Github_Client_File_Util().CleanupAsync();
        }
        private void StartGame()
        {
            Task.Run(async () => await CheckFilesAsync());
            try
            {
                // Resolves the executable against the application's base directory, not the
                // current working directory. For example, with base directory C:\Launcher\ the
                // path becomes C:\Launcher\ followed by the executable name.
                string gamePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringTable.GameExecutableName());
                if (File.Exists(gamePath))
                {
                    gameProcess = Process.Start(gamePath);
                    // The flag, the button text and the presence update follow a start with no
                    // exception; if Process.Start throws, none of them change.
                    isGameRunning = true;
                    UpdateLaunchButtonText();
                    UpdatePresence(StringTable.PresenceState(), StringTable.PresenceDetails());
                }
                else
                {
                    MessageBox.Show(StringTable.GameNotFoundMessage(), StringTable.ErrorCaption(), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(StringTable.GameStartErrorMessage() + ex.Message, StringTable.ErrorCaption(), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        private void UpdateLaunchButtonText()
        {
            LaunchToggleButton.Content = isGameRunning ? StringTable.LaunchButtonRunningText() : StringTable.LaunchButtonIdleText();
        }

        private async void RefreshButton_Click(object sender, RoutedEventArgs e)
        {
            await new Config(ServerStatusText).UpdateStatusAsync();
        }

        private void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Capturing the mouse keeps MouseMove events arriving even when a fast drag moves the
            // cursor outside the window.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                isDragging = true;
                mousePosition = e.GetPosition(this);
                Mouse.Capture(this);
            }
        }

        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                Point currentMousePosition = e.GetPosition(this);
                // Adds the cursor's movement from the anchor to the window position. For example,
                // anchor (100,20) and current (110,25) move the window 10 right and 5 down.
                this.Left += currentMousePosition.X - mousePosition.X;
                this.Top += currentMousePosition.Y - mousePosition.Y;
            }
        }

        private void Window_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Released)
            {
                isDragging = false;
                // Releasing the capture lets other windows receive mouse input again.
                Mouse.Capture(null);
            }
        }
        private void OpenLink(string link)
        {
            try
            {
                // With UseShellExecute set, the shell opens the URL in the default browser; on
                // .NET Core this property defaults to false.
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    FileName = link,
                    UseShellExecute = true
                };
                Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(StringTable.OpenLinkErrorMessage() + ex.Message, StringTable.ErrorCaption(), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void OpenWebsiteButton_Click(object sender, RoutedEventArgs e)
        {
            // Fixed URLs from StringTable go straight to OpenLink, without the scheme check that
            // is applied to news links.
            OpenLink(StringTable.WebsiteUrl());
        }

        private void DiscordServerButton_Click(object sender, RoutedEventArgs e)
        {
            OpenLink(StringTable.DiscordUrl());
        }

        private void YouTubeChannelButton_Click(object sender, RoutedEventArgs e)
        {
            OpenLink(StringTable.YouTubeUrl());
        }
    }
}
