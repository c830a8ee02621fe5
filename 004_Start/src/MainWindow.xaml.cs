/*
 * Gets the program ready to run and then hands off. The constructor first ends the process when
 * ExeHelper.PriorProcess returns anything other than null. Otherwise it creates the app data
 * folder, an empty settings INI and the log folder tree. It then loops until the INI names a
 * device, showing RegisterPopup on each pass where it does not. That name goes into the static
 * DeviceName, which Setting.LoadFromDatabase reads to rebuild the INI, so the name must be set
 * before that call. Last, it builds the window and starts a one-second timer whose fifth tick
 * reports START_APPLICATION through ExeHelper.Status.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using ExeHelper;
using IniParser;
using IniParser.Model;
using Const;
using Start.Popups;
using Start.Statics;

namespace Start
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Created at the end of the constructor and stopped and cleared in Window_Closed; its
        /// ticks drive the delayed status call.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer Timer;

        /// <summary>
        /// Stays empty until the INI loop finds an sDevice key; Setting.LoadFromDatabase looks up
        /// TB_DEVICE by this value.
        /// </summary>
        public static string DeviceName { get; set; } = string.Empty;

        public MainWindow()
        {
            // Checked before anything else, so an exiting process creates no folders or files.
            if (ExeHelper.ExeHelper.PriorProcess() != null)
                Environment.Exit(0);

            if (!Directory.Exists(Paths.AppDataPath))
                Directory.CreateDirectory(Paths.AppDataPath);

            // Close releases the handle at once so the parser can open the file below; on first
            // run the new file is empty, which sends the loop to the register popup.
            if (!File.Exists(Paths.SettingsIniPath))
                File.Create(Paths.SettingsIniPath).Close();

            #region Log Folder Create

            // The log folders are made up front because some writers only append to them and do
            // not create the folder themselves.
            if (!Directory.Exists(Paths.LogFolder))
                Directory.CreateDirectory(Paths.LogFolder);

            #region Validator

            if (!Directory.Exists(Paths.LogValidatorFolder))
                Directory.CreateDirectory(Paths.LogValidatorFolder);

            if (!Directory.Exists(Paths.LogValidatorAccountingFolder))
                Directory.CreateDirectory(Paths.LogValidatorAccountingFolder);

            if (!Directory.Exists(Paths.LogValidatorErrorFolder))
                Directory.CreateDirectory(Paths.LogValidatorErrorFolder);

            if (!Directory.Exists(Paths.LogLightErrorFolder))
                Directory.CreateDirectory(Paths.LogLightErrorFolder);

            #endregion

            #region Barcode

            if (!Directory.Exists(Paths.LogBarcodeFolder))
                Directory.CreateDirectory(Paths.LogBarcodeFolder);

            if (!Directory.Exists(Paths.LogBarcodeAccountingFolder))
                Directory.CreateDirectory(Paths.LogBarcodeAccountingFolder);

            if (!Directory.Exists(Paths.LogBarcodeErrorFolder))
                Directory.CreateDirectory(Paths.LogBarcodeErrorFolder);

            #endregion

            #region Credit Card

            if (!Directory.Exists(Paths.LogCreditCardFolder))
                Directory.CreateDirectory(Paths.LogCreditCardFolder);

            if (!Directory.Exists(Paths.LogCreditCardAccountingFolder))
                Directory.CreateDirectory(Paths.LogCreditCardAccountingFolder);

            if (!Directory.Exists(Paths.LogCreditCardErrorFolder))
                Directory.CreateDirectory(Paths.LogCreditCardErrorFolder);

            #endregion

            #region Gateway

            if (!Directory.Exists(Paths.LogGatewayFolder))
                Directory.CreateDirectory(Paths.LogGatewayFolder);

            if (!Directory.Exists(Paths.LogGatewayAccountingFolder))
                Directory.CreateDirectory(Paths.LogGatewayAccountingFolder);

            if (!Directory.Exists(Paths.LogGatewayErrorFolder))
                Directory.CreateDirectory(Paths.LogGatewayErrorFolder);

            #endregion

            #region Freepass

            if (!Directory.Exists(Paths.LogFreepassFolder))
                Directory.CreateDirectory(Paths.LogFreepassFolder);

            if (!Directory.Exists(Paths.LogFreepassAccountingFolder))
                Directory.CreateDirectory(Paths.LogFreepassAccountingFolder);

            if (!Directory.Exists(Paths.LogFreepassErrorFolder))
                Directory.CreateDirectory(Paths.LogFreepassErrorFolder);

            #endregion

            #region System

            if (!Directory.Exists(Paths.LogSystemFolder))
                Directory.CreateDirectory(Paths.LogSystemFolder);

            if (!Directory.Exists(Paths.LogSystemBootFolder))
                Directory.CreateDirectory(Paths.LogSystemBootFolder);

            // LoadFromDatabase appends its errors to a dated file in this folder without creating
            // it, so it has to exist before that call below.
            if (!Directory.Exists(Paths.LogSystemErrorFolder))
                Directory.CreateDirectory(Paths.LogSystemErrorFolder);

            #endregion

            #region Camera

            if (!Directory.Exists(Paths.LogCameraFolder))
                Directory.CreateDirectory(Paths.LogCameraFolder);

            if (!Directory.Exists(Paths.LogCameraErrorFolder))
                Directory.CreateDirectory(Paths.LogCameraErrorFolder);

            if (!Directory.Exists(Paths.LogCameraCapturedFolder))
                Directory.CreateDirectory(Paths.LogCameraCapturedFolder);

            #endregion

            #region Print

            if (!Directory.Exists(Paths.LogPrinterFolder))
                Directory.CreateDirectory(Paths.LogPrinterFolder);

            if (!Directory.Exists(Paths.LogPrinterErrorFolder))
                Directory.CreateDirectory(Paths.LogPrinterErrorFolder);

            if (!Directory.Exists(Paths.LogPrinterPrintedFolder))
                Directory.CreateDirectory(Paths.LogPrinterPrintedFolder);

            if (!Directory.Exists(Paths.LogPrinterRemainPaperFolder))
                Directory.CreateDirectory(Paths.LogPrinterRemainPaperFolder);

            if (!Directory.Exists(Paths.LogPrinterMediaLifePaperFolder))
                Directory.CreateDirectory(Paths.LogPrinterMediaLifePaperFolder);

            #endregion

            #region Menu

            if (!Directory.Exists(Paths.LogMenuFolder))
                Directory.CreateDirectory(Paths.LogMenuFolder);

            if (!Directory.Exists(Paths.LogMenuBiometricFolder))
                Directory.CreateDirectory(Paths.LogMenuBiometricFolder);

            if (!Directory.Exists(Paths.LogMenuBiometricCountryUsageFolder))
                Directory.CreateDirectory(Paths.LogMenuBiometricCountryUsageFolder);

            #endregion

            #region Campaign

            if (!Directory.Exists(Paths.LogCampainFolder))
                Directory.CreateDirectory(Paths.LogCampainFolder);

            #endregion

            #region Server Log

            if (!Directory.Exists(Paths.LogSLogFolder))
                Directory.CreateDirectory(Paths.LogSLogFolder);

            #endregion

            #endregion

            // The file is read again on every pass so that anything the popup saved is seen; the
            // loop ends only when AYARLAR has an sDevice key, even an empty one, and repeats for
            // as long as the popup leaves it missing.
            while (true)
            {
                IniParser.FileIniDataParser parser = new IniParser.FileIniDataParser();
                IniData iniData = parser.ReadFile(Paths.SettingsIniPath);

                if (iniData["AYARLAR"]["sDevice"] != null)
                {
                    DeviceName = iniData["AYARLAR"]["sDevice"];
                    break;
                }
                // ShowDialog blocks until the popup closes, after which the next pass reads the
                // file again.
                RegisterPopup window = new RegisterPopup();
                window.ShowDialog();
            }
            // Must follow the loop because its query uses DeviceName; it rewrites the whole INI,
            // sDevice included.
            Setting.Instance.LoadFromDatabase();


            // The window's content is built only after registration and the settings load have
            // finished.
            InitializeComponent();

            this.Timer = new System.Windows.Threading.DispatcherTimer();
            this.Timer.Tick += new EventHandler(Timer_Tick);
            // One second per tick, so the fifth tick comes about five seconds after Start.
            this.Timer.Interval = new TimeSpan(0, 0, 1);
            this.Timer.Start();
        }

        /// <summary>
        /// Static, so it is shared by all instances and is not reset when a window closes; it
        /// counts ticks since the timer started.
        /// </summary>
        static int Counter = 0;

        /// <summary>
        /// DispatcherTimer raises Tick on the window's dispatcher thread, so this handler runs on
        /// the UI thread.
        /// </summary>
        void Timer_Tick(object sender, EventArgs e)
        {
            Counter++;

            // Because the test is equality, the kiosk is started (and Start ended) once, about
            // five seconds after start; later ticks keep counting but do nothing.
            if (Counter == 5)
            {
                ExeHelper.ExeHelper.Status(STATUS_TYPE.START_APPLICATION, "");
            }
        }

        /// <summary>
        /// Stopping the timer ends further ticks.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            this.Timer.Stop();
            this.Timer = null;
        }
    }
}
