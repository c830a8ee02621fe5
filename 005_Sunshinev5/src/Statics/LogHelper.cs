using Sunshine_v5.Enums;
using Sunshine_v5.Models;
using Sunshine_v5.Popups;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using Paths = Const.Paths;

namespace Sunshine_v5.Statics
{
    /// <summary>
    /// Appends log lines to one file per day, "yyyy-MM-dd.txt", in the folder of each LOG_TYPE.
    /// Every line is the caller's message, then ';' and the Unix time in seconds (UTC). Log.exe
    /// reads the accounting, country-usage and remaining-paper folders in exactly this form, for
    /// example "menu;barcode;1700000000" for a freepass. Callers run on worker threads, so writing
    /// is serialised.
    /// </summary>
    public sealed class LogHelper
    {
        private static readonly Lazy<LogHelper> lazy = new Lazy<LogHelper>(() => new LogHelper());
        public static LogHelper Instance { get { return lazy.Value; } }

        private readonly object _lock = new object();

        private LogHelper()
        {
        }

        /// <summary>
        /// Writes the entry. Telegram entries are also copied to the SLog as an alert line, as
        /// there is no messaging service here. Suspend opens ErrorPopup (the callers log camera,
        /// validator, printer, barcode and gateway faults), one window per type at a time.
        /// </summary>
        public void Add(LogModel log)
        {
            Write(Folder(log.Type), log.Message);

            if (log.Telegram)
                SLog("TELEGRAM " + log.Type + ": " + log.Message);

            if (log.Suspend)
                Application.Current?.Dispatcher.BeginInvoke(new Action(() => Suspend(log)));
        }

        public void SLog(string text)
        {
            Write(Paths.LogSLogFolder, text);
        }

        private void Suspend(LogModel log)
        {
            if (Application.Current.Windows.OfType<ErrorPopup>().Any(w => Equals(w.Tag, log.Type))) return;
            new ErrorPopup(log) { Tag = log.Type }.ShowDialog();
        }

        private void Write(string folder, string message)
        {
            lock (_lock)
            {
                try
                {
                    Directory.CreateDirectory(folder);
                    File.AppendAllText(Path.Combine(folder, DateTime.Now.ToString("yyyy-MM-dd") + ".txt"),
                        message + ";" + DateTimeOffset.UtcNow.ToUnixTimeSeconds() + Environment.NewLine, new UTF8Encoding(false));
                }
                catch (Exception)
                {
                }
            }
        }

        private static string Folder(LOG_TYPE type)
        {
            switch (type)
            {
                case LOG_TYPE.BARCODE_ACCOUNTING: return Paths.LogBarcodeAccountingFolder;
                case LOG_TYPE.BARCODE_ERROR: return Paths.LogBarcodeErrorFolder;
                case LOG_TYPE.CAMERA_ERROR: return Paths.LogCameraErrorFolder;
                case LOG_TYPE.CREDIT_CARD_ACCOUNTING: return Paths.LogCreditCardAccountingFolder;
                case LOG_TYPE.CREDIT_CARD_ERROR: return Paths.LogCreditCardErrorFolder;
                case LOG_TYPE.FREEPASS_ACCOUNTING: return Paths.LogFreepassAccountingFolder;
                case LOG_TYPE.FREEPASS_ERROR: return Paths.LogFreepassErrorFolder;
                case LOG_TYPE.GATEWAY_ACCOUNTING: return Paths.LogGatewayAccountingFolder;
                case LOG_TYPE.GATEWAY_ERROR: return Paths.LogGatewayErrorFolder;
                case LOG_TYPE.PRINTER_ERROR: return Paths.LogPrinterErrorFolder;
                case LOG_TYPE.PRINTER_MEDIA_LIFE: return Paths.LogPrinterMediaLifePaperFolder;
                case LOG_TYPE.PRINTER_REMAIN: return Paths.LogPrinterRemainPaperFolder;
                case LOG_TYPE.SYSTEM_BOOT: return Paths.LogSystemBootFolder;
                case LOG_TYPE.VALIDATOR_ACCOUNTING: return Paths.LogValidatorAccountingFolder;
                case LOG_TYPE.VALIDATOR_ERROR: return Paths.LogValidatorErrorFolder;
                case LOG_TYPE.LIGHT_ERROR: return Paths.LogLightErrorFolder;
                case LOG_TYPE.BIOMETRIC_USAGE: return Paths.LogMenuBiometricCountryUsageFolder;
                case LOG_TYPE.CAMPAIN: return Paths.LogCampainFolder;
                case LOG_TYPE.SLOG: return Paths.LogSLogFolder;
                default: return Paths.LogSystemErrorFolder;
            }
        }
    }
}
