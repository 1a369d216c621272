/*
 * Starts the application by hand: Main builds the App, sets its startup window from the string
 * table, then runs it.
 */
using System;
using System.Windows;
using App.Strings;

namespace Launcher
{
    public partial class App : Application
    {
        public void InitializeComponent()
        {
            this.StartupUri = new Uri(StringTable.StartupUri(), UriKind.Relative);
        }

        [STAThread]
        public static void Main()
        {
            App app = new App();
            app.InitializeComponent();
            app.Run();
        }
    }
}
