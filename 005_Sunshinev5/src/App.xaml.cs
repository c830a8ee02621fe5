/*
 * Prepares the process before the first window opens. The constructor hooks a logger onto
 * unhandled UI-thread exceptions. The Startup handler then runs three steps in order: it copies
 * two ONNX model files into a ".u2net" folder under the user profile, makes sure firewall allow
 * rules exist for two executables, and only then chooses the main window layout. Any step that
 * throws leaves the handler before StartupUri is set.
 */
using Sunshine_v5.Models;
using Sunshine_v5.Statics;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using WindowsFirewallHelper;

namespace Sunshine_v5
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            // Registered in the constructor so that exceptions raised later in the startup steps
            // already reach the logger.
            DispatcherUnhandledException += this.OnDispatcherUnhandledException;
        }

        private void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Only the exception message is logged. The stack trace and inner exceptions are not
            // recorded.
            LogHelper.Instance.SLog("OnDispatcherUnhandledException: " + e.Exception.Message);
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            CheckOnnx();

            PolicyControl();
            // Only the exact string "1" selects the vertical layout. Any other value returned for
            // this key falls through to the horizontal layout.
            if (Setting.Instance.GetValue("Vertical", "AYARLAR") == "1")
                StartupUri = new Uri("Pages/Vertical/MainWindow.xaml", UriKind.Relative);
            else
                StartupUri = new Uri("Pages/Horizontal/MainWindow.xaml", UriKind.Relative);
        }

        public void CheckOnnx()
        {
           // Resolves to "<user profile>\.u2net". The folder is rebuilt from the environment on
           // every call rather than stored.
           string u2netFolderPath =  System.IO.Path.Combine(System.Environment
                                    .GetFolderPath(System.Environment
                                        .SpecialFolder.UserProfile), ".u2net");

            if (!Directory.Exists(u2netFolderPath))
                Directory.CreateDirectory(u2netFolderPath);

            var localPathOnnxHuman = Const.Paths.U2Net_Human_Onnx;
            // Only the file name of the source path is kept, so a source such as "Models\x.onnx"
            // lands directly in the .u2net folder as "x.onnx".
            var destinationPathOnnxHuman = u2netFolderPath+ @"\" + Path.GetFileName(localPathOnnxHuman);
          
            // With overwrite set to true, the copy replaces any existing file on every startup. A
            // missing source file throws instead.
            File.Copy(localPathOnnxHuman, destinationPathOnnxHuman, true);
            var localPathOnnx = Const.Paths.U2Net_Onnx;
            var destinationPathOnnx = u2netFolderPath + @"\" + Path.GetFileName(localPathOnnx);

            File.Copy(localPathOnnx, destinationPathOnnx, true);
        }

        public void PolicyControl()
        {
            // Reads the rules once. Both name checks below use this same array.
            IFirewallRule[] wfhrules = FirewallManager.Instance.Rules.ToArray();
            // Only the rule name is checked. If any rule named "sunshine-v5" exists, whatever its
            // direction or path, neither rule is added.
            if (wfhrules.FirstOrDefault(a => a.Name == "sunshine-v5") == null)
            {
                // The program path is joined to the current working directory, not to the
                // executable's own folder, so launching from another directory changes the path.
                IFirewallRule outrule = FirewallManager.Instance.CreateApplicationRule("sunshine-v5",
                            FirewallAction.Allow, System.IO.Path.Combine(Directory.GetCurrentDirectory(), Const.Paths.SunshineEXE));
                outrule.Direction = FirewallDirection.Outbound;
                FirewallManager.Instance.Rules.Add(outrule);

                // This reuses the name of the outbound rule, so one name covers both directions.
                IFirewallRule inrule = FirewallManager.Instance.CreateApplicationRule("sunshine-v5",
                             FirewallAction.Allow, System.IO.Path.Combine(Directory.GetCurrentDirectory(), Const.Paths.SunshineEXE));
                inrule.Direction = FirewallDirection.Inbound;
                FirewallManager.Instance.Rules.Add(inrule);
            }

            // Same pattern as above for the server executable, which sits in the
            // Const.Paths.Server subfolder.
            if (wfhrules.FirstOrDefault(a => a.Name == "server") == null)
            {
                IFirewallRule outserverrule = FirewallManager.Instance.CreateApplicationRule("server",
                            FirewallAction.Allow, System.IO.Path.Combine(Directory.GetCurrentDirectory(), System.IO.Path.Combine(Const.Paths.Server, Const.Paths.ServerEXE)));
                outserverrule.Direction = FirewallDirection.Outbound;
                FirewallManager.Instance.Rules.Add(outserverrule);

                IFirewallRule inserverrule = FirewallManager.Instance.CreateApplicationRule("server",
                             FirewallAction.Allow, System.IO.Path.Combine(Directory.GetCurrentDirectory(), System.IO.Path.Combine(Const.Paths.Server, Const.Paths.ServerEXE)));
                inserverrule.Direction = FirewallDirection.Inbound;
                FirewallManager.Instance.Rules.Add(inserverrule);
            }
        }
    }
}
