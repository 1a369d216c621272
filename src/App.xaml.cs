using System;
using System.Windows;
using App.Strings;

namespace Launcher
{
    public partial class App : Application
    {
        public void InitializeComponent()
        {
            this.StartupUri = new System.Uri(StringTable.StartupUri(), System.UriKind.Relative);
        }

        [System.STAThreadAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public static void Main()
        {
            App app = new App();
            app.InitializeComponent();
            app.Run();
        }
    }
}
