/*
 * Runs the print step of the app through one shared instance: it picks a DNP or Kodak backend from
 * a setting, checks that the printer is present and healthy, renders the image for the selected
 * menu type, sends it with a copy count, then moves into a mail stage. Setting PrinterStatusType
 * is the entry point: LOAD runs CheckPrinter, PRINTING starts a one-second countdown and prints,
 * MAIL resets the countdown on the dispatcher, and DEFAULT stops it. CheckPrinter chains
 * IsPrinterExists, IsPrinterOK and the counter reads. DnpPort, written by IsPrinterExists, is the
 * port the DNP status and counter reads use. Bound properties raise change notifications so the
 * view can show the countdown, waiting text, printer indicator path and counters.
 */
using Const;
using Printer305Lib.Helpers;
using Sunshine_v5.Enums;
using Sunshine_v5.Models;
using Sunshine_v5.Statics;
using Sunshine_v5.Utilities;
using Sunshine_v5.Utilities.Dnp;
using Sunshine_v5.Utilities.Kodak;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace Sunshine_v5.Managers
{
    /// <summary>
    /// Inherits OnPropertyChanged from ViewModelBase; every notifying property here skips the event
    /// when the new value equals the stored one.
    /// </summary>
    public sealed class PrinterManager : ViewModelBase
    {
        /// <summary>
        /// Lazy in its default mode builds the instance once even if several threads ask at the
        /// same time; the constructor runs on first access to Instance, so the LOAD check happens
        /// then.
        /// </summary>
        private static readonly Lazy<PrinterManager> lazy = new Lazy<PrinterManager>(() => new PrinterManager());

        public static PrinterManager Instance { get { return lazy.Value; } }

        /// <summary>
        /// Ticks once a second while running; a DispatcherTimer raises Tick on the dispatcher of
        /// the thread that created it, so Timer_Tick can set bound properties directly.
        /// </summary>
        DispatcherTimer Timer;
        /// <summary>
        /// Fixed in the constructor from the setting; Print, IsPrinterExists and the counter reads
        /// branch on it, while IsPrinterOK treats any non-DNP value as Kodak.
        /// </summary>
        public PRINTER_TYPE PrinterType { get; set; }
        /// <summary>
        /// Stays -1 until IsPrinterExists opens a DNP port; a negative value is read as printer not
        /// found.
        /// </summary>
        public int DnpPort { get; set; } = -1;

        PrinterManager()
        {
            // Only the exact value Dnp selects DNP; any other value, including an empty one, falls
            // back to Kodak.
            if (Setting.Instance.GetValue("sPrinter", "AYARLAR") == "Dnp") PrinterType = PRINTER_TYPE.DNP;
            else PrinterType = PRINTER_TYPE.KODAK;

            // Goes through the PrinterStatusType setter, so it runs CheckPrinter(true) on
            // construction unless LOAD equals the enum's default value, in which case the equality
            // check returns early. The LOAD branch doesn't touch Timer, which is only created on
            // the next lines; a status whose branch used Timer would hit a null field if set here.
            PrinterStatusType = PRINT_STATUS_TYPE.LOAD;

            Timer = new DispatcherTimer();
            Timer.Tick += new EventHandler(Timer_Tick);
            Timer.Interval = new TimeSpan(0, 0, 1);
        }

        /// <summary>
        /// Counts TimerValue down by one per tick and stops the timer at zero or below. Every
        /// multiple of 10 shows PrinterWaiting1 and every other multiple of 5 shows
        /// PrinterWaiting2: from 120 the text changes at 115 (text 2), 110 (text 1), 105 (text 2),
        /// and at 0 it ends on text 1. Values in between leave the last text in place.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            TimerValue--;
            if (TimerValue <= 0) Timer.Stop();

            if (TimerValue % 10 == 0) PrinterWaitingMain = LanguageManager.Instance.SelectedLanguage.Context.PrinterWaiting1;
            else if (TimerValue % 5 == 0) PrinterWaitingMain = LanguageManager.Instance.SelectedLanguage.Context.PrinterWaiting2;
        }

        /// <summary>
        /// Null until the first tick lands on a multiple of 5.
        /// </summary>
        private string _printerWaitingMain;
        public string PrinterWaitingMain { get { return _printerWaitingMain; } set { if (value == _printerWaitingMain) return; _printerWaitingMain = value; OnPropertyChanged("PrinterWaitingMain"); } }

        /// <summary>
        /// Hidden while printing, then set in the MAIL stage from whether the selected menu offers
        /// email.
        /// </summary>
        private Visibility _mailVisibility;
        public Visibility MailVisibility { get { return _mailVisibility; } set { if (value == _mailVisibility) return; _mailVisibility = value; OnPropertyChanged("MailVisibility"); } }

        /// <summary>
        /// Path of the rendered print file; assigned by the PRINTING branch and read back for the
        /// existence check and the Print call.
        /// </summary>
        private string _printImage = string.Empty;
        /// <summary>
        /// Path of the email rendering for the menu types that make one; the PHONE and BIOMETRIC
        /// branches leave it unchanged.
        /// </summary>
        private string _emailImage;
        /// <summary>
        /// This setter raises no change notification, so bindings aren't told when the path
        /// changes.
        /// </summary>
        public string EmailImage
        {
            get
            {
                return _emailImage;
            }
            set
            {
                if (value == _emailImage)
                    return;
                _emailImage = value;
            }
        }

        /// <summary>
        /// Like EmailImage, assigning here raises no change notification.
        /// </summary>
        public string PrintImage
        {
            get
            {
                return _printImage;
            }
            set
            {
                if (value == _printImage)
                    return;
                _printImage = value;
            }
        }

        /// <summary>
        /// Seconds left on the countdown; 120 until the PRINTING branch copies NavigationManager's
        /// value in.
        /// </summary>
        private int _timerValue = 120;
        public int TimerValue { get { return _timerValue; } set { if (value == _timerValue) return; _timerValue = value; OnPropertyChanged("TimerValue"); } }

        /// <summary>
        /// Upper bound for the countdown display, set together with TimerValue so both start from
        /// the same number.
        /// </summary>
        private int _timerMaximumValue = 120;
        public int TimerMaximumValue { get { return _timerMaximumValue; } set { if (value == _timerMaximumValue) return; _timerMaximumValue = value; OnPropertyChanged("TimerMaximumValue"); } }

        /// <summary>
        /// Backing store for PrinterStatusType; being private lets the public property stay
        /// setter-only.
        /// </summary>
        PRINT_STATUS_TYPE _printerStatusType { get; set; }

        /// <summary>
        /// Setter-only state switch. The PRINTING branch assigns MAIL to this same property, so the
        /// MAIL work runs nested inside the outer PRINTING call. Any exception in a branch, such as
        /// a non-numeric paper count, is logged in the catch and the stored status keeps the new
        /// value.
        /// </summary>
        public PRINT_STATUS_TYPE PrinterStatusType
        {
            set
            {
                // Written for every assignment, including repeats that then return at the equality
                // check.
                LogHelper.Instance.SLog("Function: PrinterStatusType - Status: Start");
                try
                {
                    if (value == _printerStatusType) return;
                    // Stored before the branch runs, so an early return below leaves the status at
                    // PRINTING, and a later PRINTING assignment is ignored until some other status
                    // has been set.
                    _printerStatusType = value;

                    switch (_printerStatusType)
                    {
                        case PRINT_STATUS_TYPE.LOAD:
                            // The result is ignored here; CheckPrinter itself updates Printer and
                            // logs a PRINTER_ERROR with Suspend on failure.
                            CheckPrinter(true);
                            break;
                        case PRINT_STATUS_TYPE.PRINTING:
                            LogHelper.Instance.SLog("Function: PrinterStatusType:PRINTING - Status: Start");
                            // Both the maximum and the current value start from
                            // NavigationManager's countdown length.
                            TimerMaximumValue = NavigationManager.Instance.TimerValue;
                            TimerValue = NavigationManager.Instance.TimerValue;

                            // Started before any rendering or checks, so the countdown runs even
                            // if the branch below returns early or hits the default case.
                            Timer.Start();

                            MailVisibility = Visibility.Hidden;

                            // Each case renders the print file for its menu type, checks it and
                            // the printer, prints, then moves to MAIL; Item2 of the ImageHelper
                            // result is taken as the file path.
                            switch (MenuManager.Instance.SelectedMenu.Type)
                            {
                                case MenuType.POLOCARD:
                                    LogHelper.Instance.SLog("Function: PrinterStatusType:POLOCARD - Status: Start");
                                    // Uses every captured frame and the selected template's print
                                    // layout.
                                    PrintImage = ImageHelper.Polocard(IMAGE_TYPE.PRINT, CameraManager.Instance.Captureds, CameraManager.Instance.SelectedTemplate.Print).Item2;

                                    // Order matters: null is tested before File.Exists, and
                                    // CheckPrinter(true) only runs, and only logs, when the file
                                    // exists. On any failure the user is sent back with
                                    // NavigationManager.Previous.
                                    if (PrintImage == null || !File.Exists(PrintImage) || !CheckPrinter(true))
                                    {
                                        LogHelper.Instance.SLog("Function: PrinterStatusType:POLOCARD - Status: Null");
                                        LogHelper.Instance.Add(new LogModel { Type = LOG_TYPE.SYSTEM_ERROR, Message = "PolocardPrint Function return null or empty" });

                                        NavigationManager.Instance.Previous();
                                        return;
                                    }

                                    LogHelper.Instance.SLog("Function: PrinterStatusType:POLOCARD - Status: Start - Prepared Image");
                                    // Count is a string; int.Parse throws on non-numeric text,
                                    // which lands in the catch below before MAIL is set. Polocard
                                    // prints with cut set to false.
                                    Print(PrintImage, int.Parse(PaperManager.Instance.SelectedPaper.Count), false);
                                    LogHelper.Instance.SLog("Function: PrinterStatusType:POLOCARD - Status: Start - Send Image to Printer");

                                    // The email rendering is built only after the print job is
                                    // sent, so a failure here still leaves the print submitted.
                                    EmailImage = ImageHelper.Polocard(IMAGE_TYPE.EMAIL, CameraManager.Instance.Captureds, CameraManager.Instance.SelectedTemplate.Print).Item2;
                                    // Runs the MAIL branch before this PRINTING call finishes.
                                    PrinterStatusType = PRINT_STATUS_TYPE.MAIL;
                                    LogHelper.Instance.SLog("Function: PrinterStatusType:POLOCARD - Status: End");
                                    break;
                                case MenuType.BIOMETRIC:
                                    LogHelper.Instance.SLog("Function: PrinterStatusType:BIOMETRIC - Status: Start");
                                    // No image is rendered here; the print uses whatever path
                                    // PrintImage already holds, and only the printer itself is
                                    // checked.
                                    if (!CheckPrinter(true))
                                    {
                                        LogHelper.Instance.Add(new LogModel { Type = LOG_TYPE.SYSTEM_ERROR, Message = "Biometric Function return null or empty" });

                                        NavigationManager.Instance.Previous();
                                        return;
                                    }

                                    // Copies are the paper count divided by 4 with integer
                                    // division: Count 8 gives 2, Count 6 gives 1, and Count 3
                                    // gives 0.
                                    Print(PrintImage, int.Parse(PaperManager.Instance.SelectedPaper.Count) / 4, false);
                                    PrinterStatusType = PRINT_STATUS_TYPE.MAIL;
                                    LogHelper.Instance.SLog("Function: PrinterStatusType:BIOMETRIC - Status: End");
                                    break;
                                case MenuType.PHONE:
                                    LogHelper.Instance.SLog("Function: PrinterStatusType:PHONE - Status: Start");
                                    // Only the last captured frame is rendered, with the selected
                                    // preview's type; Last() throws on an empty capture list,
                                    // which the catch below logs.
                                    PrintImage = ImageHelper.Phone(IMAGE_TYPE.PRINT, CameraManager.Instance.Captureds.Last(), PreviewManager.Instance.SelectedPreview.Type).Item2;

                                    if (PrintImage == null || !File.Exists(PrintImage) || !CheckPrinter(true))
                                    {
                                        LogHelper.Instance.SLog("Function: PrinterStatusType:PHONE - Status: Null");
                                        LogHelper.Instance.Add(new LogModel { Type = LOG_TYPE.SYSTEM_ERROR, Message = "PhonePrint Function return null or empty" });

                                        NavigationManager.Instance.Previous();
                                        return;
                                    }

                                    LogHelper.Instance.SLog("Function: PrinterStatusType:PHONE - Status: Start - Prepared Image");
                                    // No email image is built for PHONE, so EmailImage keeps its
                                    // previous value.
                                    Print(PrintImage, int.Parse(PaperManager.Instance.SelectedPaper.Count), false);
                                    LogHelper.Instance.SLog("Function: PrinterStatusType:PHONE - Status: Start - Send Image to Printer");

                                    PrinterStatusType = PRINT_STATUS_TYPE.MAIL;
                                    LogHelper.Instance.SLog("Function: PrinterStatusType:PHONE - Status: End");
                                    break;
                                case MenuType.FOTOROLL:
                                    LogHelper.Instance.SLog("Function: PrinterStatusType:FOTOROLL - Status: Start");
                                    PrintImage = ImageHelper.Fotoroll(IMAGE_TYPE.PRINT, CameraManager.Instance.Captureds, CameraManager.Instance.SelectedTemplate.Print).Item2;

                                    if (PrintImage == null || !File.Exists(PrintImage) || !CheckPrinter(true))
                                    {
                                        LogHelper.Instance.SLog("Function: PrinterStatusType:FOTOROLL - Status: Null");
                                        LogHelper.Instance.Add(new LogModel { Type = LOG_TYPE.SYSTEM_ERROR, Message = "FotorollPrint Function return null or empty" });

                                        NavigationManager.Instance.Previous();
                                        return;
                                    }

                                    LogHelper.Instance.SLog("Function: PrinterStatusType:FOTOROLL - Status: Start - Prepared Image");
                                    // Cut is true for FOTOROLL, as for FILMARK; the other menu
                                    // types pass false.
                                    Print(PrintImage, int.Parse(PaperManager.Instance.SelectedPaper.Count), true);
                                    LogHelper.Instance.SLog("Function: PrinterStatusType:FOTOROLL - Status: Start - Send Image to Printer");

                                    EmailImage = ImageHelper.Fotoroll(IMAGE_TYPE.EMAIL, CameraManager.Instance.Captureds, CameraManager.Instance.SelectedTemplate.Print).Item2;
                                    PrinterStatusType = PRINT_STATUS_TYPE.MAIL;
                                    LogHelper.Instance.SLog("Function: PrinterStatusType:FOTOROLL - Status: End");
                                    break;
                                case MenuType.FREEONE:
                                    LogHelper.Instance.SLog("Function: PrinterStatusType:FREEONE - Status: Start");
                                    PrintImage = ImageHelper.FreeOne(IMAGE_TYPE.PRINT, CameraManager.Instance.Captureds, CameraManager.Instance.SelectedTemplate.Print).Item2;

                                    if (PrintImage == null || !File.Exists(PrintImage) || !CheckPrinter(true))
                                    {
                                        LogHelper.Instance.SLog("Function: PrinterStatusType:FREEONE - Status: Null");
                                        LogHelper.Instance.Add(new LogModel { Type = LOG_TYPE.SYSTEM_ERROR, Message = "FreeOnePrint Function return null or empty" });

                                        NavigationManager.Instance.Previous();
                                        return;
                                    }

                                    LogHelper.Instance.SLog("Function: PrinterStatusType:FREEONE - Status: Start - Prepared Image");
                                    Print(PrintImage, int.Parse(PaperManager.Instance.SelectedPaper.Count), false);
                                    LogHelper.Instance.SLog("Function: PrinterStatusType:FREEONE - Status: Start - Send Image to Printer");

                                    EmailImage = ImageHelper.FreeOne(IMAGE_TYPE.EMAIL, CameraManager.Instance.Captureds, CameraManager.Instance.SelectedTemplate.Print).Item2;
                                    PrinterStatusType = PRINT_STATUS_TYPE.MAIL;
                                    LogHelper.Instance.SLog("Function: PrinterStatusType:FREEONE - Status: End");
                                    break;
                                case MenuType.FILMARK:
                                    LogHelper.Instance.SLog("Function: PrinterStatusType:FILMARK - Status: Start");
                                    PrintImage = ImageHelper.Filmark(IMAGE_TYPE.PRINT, CameraManager.Instance.Captureds, CameraManager.Instance.SelectedTemplate.Print).Item2;

                                    if (PrintImage == null || !File.Exists(PrintImage) || !CheckPrinter(true))
                                    {
                                        LogHelper.Instance.SLog("Function: PrinterStatusType:FILMARK - Status: Null");
                                        LogHelper.Instance.Add(new LogModel { Type = LOG_TYPE.SYSTEM_ERROR, Message = "FillmarkPrint Function return null or empty" });

                                        NavigationManager.Instance.Previous();
                                        return;
                                    }

                                    LogHelper.Instance.SLog("Function: PrinterStatusType:FILMARK - Status: Start - Prepared Image");
                                    // Same flow as FOTOROLL, including cutting.
                                    Print(PrintImage, int.Parse(PaperManager.Instance.SelectedPaper.Count), true);
                                    LogHelper.Instance.SLog("Function: PrinterStatusType:FILMARK - Status: Start - Send Image to Printer");

                                    EmailImage = ImageHelper.Filmark(IMAGE_TYPE.EMAIL, CameraManager.Instance.Captureds, CameraManager.Instance.SelectedTemplate.Print).Item2;
                                    PrinterStatusType = PRINT_STATUS_TYPE.MAIL;
                                    LogHelper.Instance.SLog("Function: PrinterStatusType:FILMARK - Status: End");
                                    break;
                                case MenuType.POSTCARD:
                                    LogHelper.Instance.SLog("Function: PrinterStatusType:POSTCARD - Status: Start");
                                    PrintImage = ImageHelper.Postcard(IMAGE_TYPE.PRINT, CameraManager.Instance.Captureds, CameraManager.Instance.SelectedTemplate.Print).Item2;

                                    if (PrintImage == null || !File.Exists(PrintImage) || !CheckPrinter(true))
                                    {
                                        LogHelper.Instance.SLog("Function: PrinterStatusType:POSTCARD - Status: Null");
                                        LogHelper.Instance.Add(new LogModel { Type = LOG_TYPE.SYSTEM_ERROR, Message = "PostmarkPrint Function return null or empty" });

                                        NavigationManager.Instance.Previous();
                                        return;
                                    }

                                    LogHelper.Instance.SLog("Function: PrinterStatusType:POSTCARD - Status: Start - Prepared Image");
                                    Print(PrintImage, int.Parse(PaperManager.Instance.SelectedPaper.Count), false);
                                    LogHelper.Instance.SLog("Function: PrinterStatusType:POSTCARD - Status: Start - Send Image to Printer");

                                    EmailImage = ImageHelper.Postcard(IMAGE_TYPE.EMAIL, CameraManager.Instance.Captureds, CameraManager.Instance.SelectedTemplate.Print).Item2;
                                    PrinterStatusType = PRINT_STATUS_TYPE.MAIL;
                                    LogHelper.Instance.SLog("Function: PrinterStatusType:POSTCARD - Status: End");
                                    break;
                                // Unlisted menu types do nothing: the timer keeps running and the
                                // status stays PRINTING without reaching MAIL.
                                default:
                                    break;
                            }
                            break;
                        case PRINT_STATUS_TYPE.MAIL:
                            LogHelper.Instance.SLog("Function: PrinterStatusType:MAIL - Status: Start");
                            // Queued at Background priority, so it runs after the current setter
                            // call returns and after pending higher-priority dispatcher work.
                            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                            {
                                // Theme Vize with no email option gives a 1-second window; every
                                // other case gives 15 seconds. Timer, started in PRINTING, keeps
                                // counting down from this new value while it runs; from 1, the
                                // next tick reaches 0 and stops it.
                                if (Setting.Instance.GetValue("Theme", "AYARLAR").Equals("Vize") && !MenuManager.Instance.SelectedMenu.Email) NavigationManager.Instance.TimerValue = 1;
                                else NavigationManager.Instance.TimerValue = 15;

                                TimerMaximumValue = NavigationManager.Instance.TimerValue;
                                TimerValue = NavigationManager.Instance.TimerValue;

                                // The mail controls appear only when the selected menu offers
                                // email.
                                if (MenuManager.Instance.SelectedMenu.Email) MailVisibility = Visibility.Visible;
                                else MailVisibility = Visibility.Hidden;
                            }));
                            LogHelper.Instance.SLog("Function: PrinterStatusType:MAIL - Status: End");
                            break;
                        case PRINT_STATUS_TYPE.DEFAULT:
                            LogHelper.Instance.SLog("Function: PrinterStatusType:DEFAULT - Status: Start");
                            // Only stops the countdown; TimerValue and the waiting text keep their
                            // last values.
                            Timer.Stop();
                            LogHelper.Instance.SLog("Function: PrinterStatusType:DEFAULT - Status: End");
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Instance.SLog("Function: PrinterStatusType - Status: Exception - Information: " + ex.Message);

                    // Logged with Suspend and Telegram off, unlike the printer failures from
                    // CheckPrinter, which set both.
                    LogHelper.Instance.Add(new LogModel
                    {
                        Type = LOG_TYPE.PRINTER_ERROR,
                        Message = ex.Message,
                        Suspend = false,
                        Telegram = false,
                    });
                }
            }
        }

        /// <summary>
        /// Returns true only when the printer is found, its status is OK, and both counters are
        /// read without throwing. On a missing or failing printer, Printer is set to the red path
        /// and, if writeLog is true, a PRINTER_ERROR entry with Suspend and Telegram set is added;
        /// the SLog trace lines are written either way. An exception returns false without touching
        /// Printer, so the indicator keeps its previous path.
        /// </summary>
        public bool CheckPrinter(bool writeLog = true)
        {
            try
            {
                LogHelper.Instance.SLog("Function: CheckPrinter - Status: Start");

                var exists = IsPrinterExists();
                LogHelper.Instance.SLog("Function: CheckPrinter - Status: Start - 1");

                if (exists)
                {
                    LogHelper.Instance.SLog("Function: CheckPrinter - Status: Start - 2");
                    var IsOK = IsPrinterOK();
                    LogHelper.Instance.SLog("Function: CheckPrinter - Status: Start - 3");

                    if (!IsOK.Item1)
                    {
                        LogHelper.Instance.SLog("Function: CheckPrinter - Status: Start - 4");

                        if (writeLog)
                        {
                            // The message joins the code and text from IsPrinterOK with a dash,
                            // for example 65544 followed by a dash and its text.
                            LogHelper.Instance.Add(new LogModel { Type = LOG_TYPE.PRINTER_ERROR, Message = IsOK.Item2 + "-" + IsOK.Item3, Suspend = true, Telegram = true });
                        }

                        LogHelper.Instance.SLog("Function: CheckPrinter - Status: Start - 5");
                        Printer = Paths.RedPrinter;
                        return false;
                    }
                }
                else
                {
                    LogHelper.Instance.SLog("Function: CheckPrinter - Status: Start - 6");
                    if (writeLog)
                    {
                        LogHelper.Instance.Add(new LogModel { Type = LOG_TYPE.PRINTER_ERROR, Message = "Printer not found", Suspend = true, Telegram = true });
                    }

                    LogHelper.Instance.SLog("Function: CheckPrinter - Status: Start - 7");
                    Printer = Paths.RedPrinter;
                    return false;
                }

                LogHelper.Instance.SLog("Function: CheckPrinter - Status: Start - 8");
                // Counters are read only after the status check passes; for DNP they use the port
                // opened by IsPrinterExists in this same call.
                SetPrinterPaperCount();
                LogHelper.Instance.SLog("Function: CheckPrinter - Status: Start - 9");
                SetPrinterLifeCount();
                LogHelper.Instance.SLog("Function: CheckPrinter - Status: Start - 10");

                // Set last, so a throw from either counter read returns false with the previous
                // indicator still in place.
                Printer = Paths.GreenPrinter;
                LogHelper.Instance.SLog("Function: CheckPrinter - Status: End");
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.Instance.SLog("Function: CheckPrinter - Status: Exception - Information: " + ex.Message);
                return false;
            }
        }

        private int _printerRemainPaper = 0;
        /// <summary>
        /// Adds a PRINTER_REMAIN log entry only for positive new values; zero or negative counts,
        /// such as a DNP counter under 50, update the property without logging.
        /// </summary>
        public int PrinterRemainPaper { get { return _printerRemainPaper; } set { if (value == _printerRemainPaper) return; _printerRemainPaper = value; if (_printerRemainPaper > 0) { LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.PRINTER_REMAIN, Message = _printerRemainPaper.ToString() }); } OnPropertyChanged("PrinterRemainPaper"); } }

        private int _printerLifeCount = 0;
        /// <summary>
        /// Same pattern for the lifetime print count, logged as PRINTER_MEDIA_LIFE when positive.
        /// </summary>
        public int PrinterLifeCount { get { return _printerLifeCount; } set { if (value == _printerLifeCount) return; _printerLifeCount = value; if (_printerLifeCount > 0) { LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.PRINTER_MEDIA_LIFE, Message = _printerLifeCount.ToString() }); } OnPropertyChanged("PrinterLifeCount"); } }

        private string _printer = string.Empty;
        /// <summary>
        /// Holds Paths.GreenPrinter or Paths.RedPrinter as set by CheckPrinter; empty until the
        /// first check decides.
        /// </summary>
        public string Printer { get { return _printer; } set { if (value == _printer) return; _printer = value; OnPropertyChanged("Printer"); } }

        /// <summary>
        /// Hands the file to the print manager for PrinterType, passing copies and cut through
        /// unchanged; a PrinterType that is neither DNP nor Kodak sends nothing. No printer check
        /// happens here, so callers run CheckPrinter first, as the PRINTING branch does.
        /// </summary>
        public void Print(string path, int copies, bool cut)
        {
            if (PrinterType == PRINTER_TYPE.DNP) DnpPrintManager.Instance.PrintImage(path, copies, cut);
            if (PrinterType == PRINTER_TYPE.KODAK) KodakPrintManager.Instance.PrintImage(path, copies, cut);
        }

        /// <summary>
        /// Also sets up state the later calls need: for DNP it stores the opened port in DnpPort,
        /// and for Kodak it initializes the library and copies its printer id info into
        /// KodakPrintManager. Both happen on every CheckPrinter call.
        /// </summary>
        public bool IsPrinterExists()
        {
            if (PrinterType == PRINTER_TYPE.DNP)
            {
                // Passed by ref as PortManager.GetPortName requires; the port name it returns goes
                // to CyStat.PortInitialize.
                string anchor = "DS-RX1";
                DnpPort = CyStat.PortInitialize(PortManager.GetPortName(ref anchor));
                // A negative port falls through to the final return false, leaving DnpPort
                // negative.
                if (DnpPort >= 0) return true;
            }

            if (PrinterType == PRINTER_TYPE.KODAK)
            {
                // Initialized again on every call before searching.
                EKHelper.EKInit();

                var result = EKHelper.EKSearchPrinters();
                // Any result other than DeviceNotFound counts as present, including other error
                // codes; IsPrinterOK then judges the state.
                if (result.ErrorCode != Printer305Lib.Enums.ErrorCode.Error_DeviceNotFound)
                {
                    KodakPrintManager.Instance.IdInfo = EKHelper.m_pidInfo;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns (ok, code, message). DNP status numbers are matched exactly against the listed
        /// values and the code string is the number itself; Kodak library error codes are mapped to
        /// the local code strings shown. A value listed in neither switch counts as OK with empty
        /// code and message. CheckPrinter decides on Item1 alone and joins Item2 and Item3 for the
        /// log.
        /// </summary>
        public Tuple<bool, string, string> IsPrinterOK()
        {
            // Assigned only in the DNP branch; the inner braces just form a block.
            int status;
            {
                if (PrinterType == PRINTER_TYPE.DNP)
                {
                    // Uses DnpPort from the last IsPrinterExists call, so that must run first in
                    // the same check.
                    status = CyStat.GetStatus(DnpPort);

                    switch (status)
                    {
                        case 65537:
                            // The only listed DNP status that counts as OK.
                            return new Tuple<bool, string, string>(true, "65537", "Idle");
                        case 65538:
                            return new Tuple<bool, string, string>(false, "65538", "Yazıcı (DS-RX1) Yazdırılıyor, lütfen danışmaya bildirin");
                        case 65540:
                            return new Tuple<bool, string, string>(false, "65540", "Yazıcı (DS-RX1) STANDSTILL, lütfen danışmaya bildirin");
                        case 65544:
                            return new Tuple<bool, string, string>(false, "65544", "Yazıcı (DS-RX1) Kağıt bitti, lütfen danışmaya bildirin");
                        case 65552:
                            return new Tuple<bool, string, string>(false, "65552", "DS-RX1 Ribon bitti, lütfen danışmaya bildirin");
                        case 65568:
                            return new Tuple<bool, string, string>(false, "65568", "DS-RX1 Sıcaklık seviyesi yüksek, lütfen danışmaya bildirin");
                        case 65600:
                            return new Tuple<bool, string, string>(false, "65600", "DS-RX1 Motor soğutma hatası, lütfen danışmaya bildirin");
                        case 131073:
                            return new Tuple<bool, string, string>(false, "131073", "Yazıcı (DS-RX1) Kapak açık, lütfen danışmaya bildirin");
                        case 131074:
                            return new Tuple<bool, string, string>(false, "131074", "Yazıcı (DS-RX1) Kağıt sıkışması, lütfen danışmaya bildirin");
                        case 131076:
                            return new Tuple<bool, string, string>(false, "131076", "DS-RX1 Ribon hatası, ribonu tekrar yükleyin. lütfen danışmaya bildirin");
                        case 131080:
                            return new Tuple<bool, string, string>(false, "131080", "DS-RX1 Kağıt tanımlanamadı, lütfen danışmaya bildirin");
                        case 131088:
                            return new Tuple<bool, string, string>(false, "131088", "DS-RX1 Hatalı veri, lütfen danışmaya bildirin");
                        case 131104:
                            return new Tuple<bool, string, string>(false, "131104", "DS-RX1 Çöp kutusu hatası, lütfen danışmaya bildirin");
                        case 262145:
                            return new Tuple<bool, string, string>(false, "262145", "DS-RX1 Voltaj hatası, lütfen danışmaya bildirin");
                        case 262146:
                            return new Tuple<bool, string, string>(false, "262146", "Head Position Error, lütfen danışmaya bildirin");
                        case 262148:
                            return new Tuple<bool, string, string>(false, "262148", "DS-RX1 Fan kapama hatası, lütfen danışmaya bildirin");
                        case 262152:
                            return new Tuple<bool, string, string>(false, "262152", "DS-RX1 Kesici hatası, lütfen danışmaya bildirin");
                        case 262160:
                            return new Tuple<bool, string, string>(false, "262160", "Pinch Roller Error, lütfen danışmaya bildirin");
                        case 262176:
                            return new Tuple<bool, string, string>(false, "262176", "Illegal Head Temperature, lütfen danışmaya bildirin");
                        case 262208:
                            return new Tuple<bool, string, string>(false, "262208", "DS-RX1 Hatalı medya sıcaklığı, lütfen danışmaya bildirin");
                        case 262272:
                            return new Tuple<bool, string, string>(false, "262272", "DS-RX1 Şerit Gerginlik Hatası, lütfen danışmaya bildirin");
                        case 262400:
                            return new Tuple<bool, string, string>(false, "262400", "DS-RX1 RFID hatası, lütfen danışmaya bildirin");
                        case 262656:
                            return new Tuple<bool, string, string>(false, "262656", "Illegal Motor Temperature, lütfen danışmaya bildirin");
                        // Any DNP status not listed above is treated as OK.
                        default:
                            return new Tuple<bool, string, string>(true, "", "");
                    }
                }

                else
                {
                    // Any PrinterType other than DNP takes this branch.
                    Printer305Lib.Models.ResultModels.EKCheckPrinterResult result = EKHelper.EKCheckPrinter();
                    switch (result.ErrorCode)
                    {
                        case Printer305Lib.Enums.ErrorCode.Error_DeviceNotFound:
                            return new Tuple<bool, string, string>(false, "100", "Printer bulunamıyor usb kablosunu kontrol et - Power OFF/ON, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_Busy:
                            return new Tuple<bool, string, string>(false, "101", "Printer cevap vermiyor - Power OFF/ON, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_Printing_Busy:
                            return new Tuple<bool, string, string>(false, "102", "Veri transfer hatası baskıyı bekle, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_PortBusy:
                            return new Tuple<bool, string, string>(true, "104", "Usb port açılamadı usb kablosunu kontrol et, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_PrinterBusy:
                            return new Tuple<bool, string, string>(false, "106", "Komut yollanamadı baskıyı iptal et, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_FuncParamError:
                            return new Tuple<bool, string, string>(false, "1000", "Geçersiz parametre uygun parametre gönder, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_SheetEnd:
                            return new Tuple<bool, string, string>(false, "1001", "Kağıt beslemesi yok kağıt ve ribon değiştirin, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_PaperEnd:
                            return new Tuple<bool, string, string>(false, "1002", "Kağıt yok kağıt ve ribon değiştirilmeli, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_PaperJam:
                            return new Tuple<bool, string, string>(false, "1003", "Kağıt sıkışması kağıt ve ribon yeniden yükle, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_SheetJam:
                            return new Tuple<bool, string, string>(false, "1004", "Ribon sıkışması kağıt ve ribon yeniden yükle, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_PaperSheetIllegal:
                            return new Tuple<bool, string, string>(false, "1006", "Kağıt ve ribon uyumlu değil kağıt ve ribon değiştir, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_PaperSizeIllegal:
                            return new Tuple<bool, string, string>(false, "1008", "Kağıt boyu uygun değil kağıt ve ribon değiştir, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_HeatError:
                            return new Tuple<bool, string, string>(false, "1011", "Aşırı ısınma soğumasını bekle, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_DoorOpen:
                            return new Tuple<bool, string, string>(false, "1013", "Kapak açık kapağı kapat, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_UnusableSheet:
                            return new Tuple<bool, string, string>(false, "1014", "Ribon uyumlu değil kağıt ve ribon değiştir, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_SheetCassetIllegal:
                            return new Tuple<bool, string, string>(false, "1015", "Ribon okunamıyor ribonu tekrar tak, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_PaperRemain:
                            return new Tuple<bool, string, string>(false, "1016", "Kağıt sonu kağıt ve ribon değiştir, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_SheetRemain:
                            return new Tuple<bool, string, string>(false, "1017", "Kağıt bitti kağıt ve ribon değiştir, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_NotSupported:
                            return new Tuple<bool, string, string>(true, "1018", "Hatalı komut komutu düzelt, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_MechaError:
                            return new Tuple<bool, string, string>(false, "1103", "Mekanik hata kağıt çıkar, Power OFF/ON, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_PrintingTurnOff:
                            return new Tuple<bool, string, string>(false, "1106", "Güç kaybı Power OFF/ON, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_PrinterError:
                            return new Tuple<bool, string, string>(false, "1109", "Printer hatası Power OFF/ON, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_NoScrapBox:
                            return new Tuple<bool, string, string>(false, "1111", "Atık kutusu takılmamış atık kutusunu tak, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_PrintingDoorOpen:
                            return new Tuple<bool, string, string>(false, "1112", "Baskı sırasında kapak açılıdı kağıt ve ribon yeniden yükle, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_SheetError:
                            return new Tuple<bool, string, string>(false, "1113", "Kağıt hatası kağıt ve ribon yeniden yükle, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_SheetCountError:
                            return new Tuple<bool, string, string>(false, "1114", "Kağıt sayma hatası kağıt ve ribon yeniden yükle, lütfen danışmaya bildirin");
                        case Printer305Lib.Enums.ErrorCode.Error_NoError:
                            return new Tuple<bool, string, string>(true, "", "");
                        // Unlisted Kodak error codes are treated as OK.
                        default:
                            return new Tuple<bool, string, string>(true, "", "");
                    }
                }
            }
        }

        /// <summary>
        /// Stores the DNP media counter minus 50, so 700 becomes 650 and 30 becomes -20. Kodak's
        /// remaining count goes through Convert.ToInt32, which throws if the value can't be
        /// converted; CheckPrinter's catch turns that into false.
        /// </summary>
        private void SetPrinterPaperCount()
        {
            if (PrinterType == PRINTER_TYPE.DNP) PrinterRemainPaper = CyStat.GetMediaCounter(DnpPort) - 50;
            if (PrinterType == PRINTER_TYPE.KODAK) PrinterRemainPaper = Convert.ToInt32(EKHelper.EKCheckPaperRemain().restNum);
        }

        /// <summary>
        /// Reads the lifetime print counter from the DNP port or the Kodak library; a throw here is
        /// likewise caught by CheckPrinter.
        /// </summary>
        private void SetPrinterLifeCount()
        {
            if (PrinterType == PRINTER_TYPE.DNP) PrinterLifeCount = CyStat.GetCounterL(DnpPort);
            if (PrinterType == PRINTER_TYPE.KODAK) PrinterLifeCount = Convert.ToInt32(EKHelper.EKGetTotalPrintCount().pdwCount);
        }
    }
}
