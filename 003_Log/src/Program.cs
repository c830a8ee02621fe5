/*
 * Runs as a background agent for one device, named by the first command-line argument, that copies
 * local log files into a central SQL Server database and carries out remote commands. Seven
 * ten-minute timers each reread one log folder, ask a stored procedure for the newest UnixTime
 * already stored for the device, and insert only later lines through a matching ADD_ procedure,
 * one connection per row. A one-minute timer polls for queued OS or application restarts. Other
 * ten-minute timers report the remaining paper count, last-seen and version data, and then run an
 * AutoUpdater check. All callbacks run on thread-pool threads and share only DeviceId and the
 * Paths settings, which Main sets before any timer starts.
 */
using AutoUpdaterDotNET;
using Const;
using ExeHelper;
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace Log
{
    class Program
    {
        /// <summary>
        /// Each of these seven timers drives one log upload every 600000 ms (ten minutes). They are
        /// held in static fields so they stay reachable; a System.Threading.Timer that nothing
        /// references can be collected and then stops firing.
        /// </summary>
        static Timer ValidatorTimer;
        static Timer BarcodeTimer;
        static Timer CreditCardTimer;
        static Timer GatewayTimer;
        static Timer FreepassTimer;
        static Timer CampainTimer;
        static Timer BiometricCountryUsageTimer;

        /// <summary>
        /// RestartTimer polls every minute, UpdateTimer and RemainPaperTimer every ten minutes;
        /// like the upload timers they live in fields so they keep running.
        /// </summary>
        static Timer RestartTimer;
        static Timer UpdateTimer;
        static Timer RemainPaperTimer;
        public static Int32 DeviceId { get; set; }
        /// <summary>
        /// Sets configuration, makes sure the kiosk process runs, configures AutoUpdater, then
        /// starts every timer with due time 0, so each first run starts at once on a pool thread.
        /// Console.ReadLine then blocks the main thread, which keeps the process and its timers
        /// alive until a line is entered.
        /// </summary>
        static void Main(string[] args)
        {
            // Log.exe.config may point the database and the version file at another server; the
            // defaults in Paths stay otherwise.
            Paths.ConnectionVelvalinDB = ConfigurationManager.ConnectionStrings["ConnectionVelvalinDB"]?.ConnectionString ?? Paths.ConnectionVelvalinDB;
            Paths.SunhineVersionXML = ConfigurationManager.AppSettings["SunhineVersionXML"] ?? Paths.SunhineVersionXML;

            // The kiosk is started from the current working directory with empty arguments only
            // when the running check reports it absent, so a restart of this agent does not launch
            // a second copy.
            if (!ExeHelper.ExeHelper.IsProcessRunning(Paths.Sunshine))
                ExeHelper.ExeHelper.RunProcess(Paths.Sunshine, Paths.SunshineEXE, Directory.GetCurrentDirectory(), "");

            // These settings apply to every later AutoUpdater.Start call from UpdateTimerCallback:
            // the check runs synchronously on the timer thread, the update is treated as mandatory
            // with forced download, and the library does not show its own error messages.
            AutoUpdater.Synchronous = true;
            AutoUpdater.Mandatory = true;
            AutoUpdater.UpdateMode = Mode.ForcedDownload;
            AutoUpdater.ReportErrors = false;
            AutoUpdater.RunUpdateAsAdmin = true;
            AutoUpdater.OpenDownloadPage = true;

            // Subscribing here, before UpdateTimer starts, sends each check result to
            // AutoUpdaterOnCheckForUpdateEvent, which decides whether to download.
            AutoUpdater.CheckForUpdateEvent += AutoUpdaterOnCheckForUpdateEvent;

            // This must come before the timers below, because their first callbacks run
            // immediately and read DeviceId. A missing or non-numeric argument throws here, before
            // any timer exists.
            DeviceId = Convert.ToInt32(args[0]);
            Console.WriteLine("Device: " + DeviceId);

            // The seven uploads are independent and may run at the same time on different pool
            // threads; each opens its own connections and shares nothing but DeviceId and Paths.
            ValidatorTimer = new Timer(ValidatorTimerCallback, null, 0, 600000);
            BarcodeTimer = new Timer(BarcodeTimerCallback, null, 0, 600000);
            CreditCardTimer = new Timer(CreditCardTimerCallback, null, 0, 600000);
            GatewayTimer = new Timer(GatewayTimerCallback, null, 0, 600000);
            FreepassTimer = new Timer(FreepassTimerCallback, null, 0, 600000);
            CampainTimer = new Timer(CampainTimerCallback, null, 0, 600000);
            BiometricCountryUsageTimer = new Timer(BiometricCountryUsageTimerCallback, null, 0, 600000);

            // A 60000 ms period means a restart queued on the server is picked up within about a
            // minute.
            RestartTimer = new Timer(RestartTimerCallback, null, 0, 60000);
            UpdateTimer = new Timer(UpdateTimerCallback, null, 0, 600000);
            RemainPaperTimer = new Timer(RemainPaperTimerCallback, null, 0, 600000);

            Console.ReadLine();
        }

        /// <summary>
        /// Writes an error text for this device to the central database. It opens its own
        /// connection. It runs inside the callers' catch blocks on timer threads, so a failure here
        /// (the database is unreachable) goes only to the console and does not end the process.
        /// </summary>
        static void SendReport(String text) 
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
                {
                    conn.Open();

                    using (SqlCommand cmd = new SqlCommand("ADD_LOG_ERROR", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;

                        // A size of -1 with NVarChar means nvarchar(max), so a long exception
                        // message is passed whole.
                        cmd.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                        cmd.Parameters.Add("@Text", SqlDbType.NVarChar, -1).Value = text;

                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // Nothing is rethrown, so the calling catch block finishes normally and the timer
                // keeps its schedule; a report lost here is not retried.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Uploads one local row. A row whose price, menu or time is not a number (or does not fit
        /// its SQL type) can never be sent: it is reported under the callback's name and skipped, so
        /// the rows after it still go up. Other failures end the run as before.
        /// </summary>
        static void SendRow(String callback, Action send)
        {
            try
            {
                // send may return early without inserting, as the UnixTime check in the Send
                // methods does; that counts as success here.
                send();
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                // The prefix, for example "ValidatorTimerCallback:", matches the one the timer
                // callback uses, so per-row reports and whole-run reports for one log type share a
                // label.
                Console.WriteLine(ex.Message);

                SendReport(callback + ":" + ex.Message);
            }
        }

        /// <summary>
        /// Runs every ten minutes on a pool thread. The success line prints even when SendRow
        /// skipped rows, since those are reported on their own. Any other exception, such as a
        /// SqlException from the lookup or an insert, lands in the catch, ends the remaining rows
        /// for this run and is reported with this callback's name. The next tick rereads the whole
        /// folder and starts again from the server's newest UnixTime.
        /// </summary>
        static void ValidatorTimerCallback(Object o)
        {
            try
            {
                SendValidatorAccountingLog();
                Console.WriteLine("UPDATE: Validator Accounting");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);

                SendReport("ValidatorTimerCallback:" + ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as ValidatorTimerCallback, for the barcode folder and its procedures.
        /// </summary>
        static void BarcodeTimerCallback(Object o)
        {
            try
            {
                SendBarcodeAccountingLog();
                Console.WriteLine("UPDATE: Barcode Accounting");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);

                SendReport("BarcodeTimerCallback:" + ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as ValidatorTimerCallback, for the credit card folder.
        /// </summary>
        static void CreditCardTimerCallback(Object o)
        {
            try
            {
                SendCreditCardAccountingLog();
                Console.WriteLine("UPDATE: Credit Card Accounting");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);

                SendReport("CreditCardTimerCallback:" + ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as ValidatorTimerCallback, for the gateway folder.
        /// </summary>
        static void GatewayTimerCallback(Object o)
        {
            try
            {
                SendGatewayAccountingLog();
                Console.WriteLine("UPDATE: Gateway Accounting");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);

                SendReport("GatewayTimerCallback:" + ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as ValidatorTimerCallback, for the freepass folder.
        /// </summary>
        static void FreepassTimerCallback(Object o)
        {
            try
            {
                SendFreepassAccountingLog();
                Console.WriteLine("UPDATE: Freepass Accounting");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);

                SendReport("FreepassTimerCallback:" + ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as ValidatorTimerCallback, for the campaign folder read by
        /// GetCampainAccountingLog.
        /// </summary>
        static void CampainTimerCallback(Object o)
        {
            try
            {
                SendCampainLog();
                Console.WriteLine("UPDATE: Campain Accounting");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);

                SendReport("CampainTimerCallback:" + ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as ValidatorTimerCallback, for the biometric country usage folder.
        /// </summary>
        static void BiometricCountryUsageTimerCallback(Object o)
        {
            try
            {
                SendBiometricCountryUsageLog();
                Console.WriteLine("UPDATE: Biometric Country Usage");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);

                SendReport("BiometricCountryUsageTimerCallback:" + ex.Message);
            }
        }

        /// <summary>
        /// Asks the server for two per-device flags, CHECK_RESTART for an OS restart and
        /// CHECK_EXE_RESTART for an application restart, each on its own connection. A flag counts
        /// as set only when the first column of the first row reads as 1; an empty result leaves it
        /// clear. Each set flag is acknowledged through its ACCEPT_ procedure before the action
        /// runs, and when both are set the OS reboot is started first and the application restart
        /// follows in the same call. Errors are printed only, not sent through SendReport.
        /// </summary>
        static void RestartTimerCallback(Object o)
        {
            try
            {
                Boolean isExeRestart = false;
                Boolean isOSRestart = false;

                using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
                {
                    DataTable recordTable = new DataTable();

                    using (SqlDataAdapter adapter = new SqlDataAdapter())
                    {
                        conn.Open();

                        adapter.SelectCommand = new SqlCommand("CHECK_RESTART", conn);
                        adapter.SelectCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                        adapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                        adapter.Fill(recordTable);
                    }

                    if (recordTable.Rows.Count > 0)
                    {
                        // The cell is turned to text and parsed, so 1 sets the flag while 0 or 2
                        // leave it clear; text that is not a number throws into the catch, which
                        // skips both actions for this minute.
                        if (Convert.ToInt32(recordTable.Rows[0][0].ToString()) == 1)
                            isOSRestart = true;
                    }
                }

                using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
                {
                    DataTable recordTable = new DataTable();

                    using (SqlDataAdapter adapter = new SqlDataAdapter())
                    {
                        conn.Open();

                        adapter.SelectCommand = new SqlCommand("CHECK_EXE_RESTART", conn);
                        adapter.SelectCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                        adapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                        adapter.Fill(recordTable);
                    }

                    if (recordTable.Rows.Count > 0)
                    {
                        if (Convert.ToInt32(recordTable.Rows[0][0].ToString()) == 1)
                            isExeRestart = true;
                    }
                }

                // ACCEPT_RESTART runs before ShutDown, so the server gets the acknowledgement
                // while the device is still up; if that call throws, the catch is reached and no
                // reboot is started.
                if (isOSRestart)
                {
                    Console.WriteLine("OS Restarting");

                    using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
                    {
                        using (SqlCommand cmd = new SqlCommand("ACCEPT_RESTART", conn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;

                            cmd.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                            cmd.Parameters.Add("@iResult", SqlDbType.TinyInt).Direction = ParameterDirection.Output;

                            conn.Open();
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // Starts the Windows shutdown tool with /r, which reboots the machine.
                    // Process.Start returns without waiting, so the application-restart branch
                    // below can still run before the OS goes down.
                    Process.Start("ShutDown", "/r");
                }

                if (isExeRestart)
                {
                    Console.WriteLine("Application Restarting");

                    using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
                    {
                        using (SqlCommand cmd = new SqlCommand("ACCEPT_EXE_RESTART", conn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;

                            cmd.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                            cmd.Parameters.Add("@iResult", SqlDbType.TinyInt).Direction = ParameterDirection.Output;

                            conn.Open();
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // Runs only after ACCEPT_EXE_RESTART has completed; if that call throws, this
                    // status change is skipped for this minute.
                    ExeHelper.ExeHelper.Status(STATUS_TYPE.RESTART_APPLICATION);                    
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }          
        }

        private static void AutoUpdaterOnCheckForUpdateEvent(UpdateInfoEventArgs args)
        {
            // A failed check (Error set) or no newer version leaves everything as it is; the next
            // attempt comes with the next UpdateTimer tick ten minutes later.
            if (args.Error == null && args.IsUpdateAvailable)
            {
                // The kiosk and the photo server are stopped before the download starts. The
                // OS restart runs only after DownloadUpdate reports success; after a failed
                // download they stay stopped until something starts them again.
                ExeHelper.ExeHelper.Status(STATUS_TYPE.UPDATE_APPLICATION);

                if (AutoUpdater.DownloadUpdate(args))
                    ExeHelper.ExeHelper.Status(STATUS_TYPE.RESTART_OS);
            }
        }

        /// <summary>
        /// Order matters here. UpdateLastSeen has no catch of its own, so a database error there
        /// jumps to the catch below and skips both the version report and the update check for this
        /// tick. UpdateVersion catches its own errors, so a missing executable does not stop
        /// AutoUpdater.Start.
        /// </summary>
        static void UpdateTimerCallback(Object o)
        {
            try
            {
                UpdateLastSeen();
                UpdateVersion();

                // Reads the XML at Paths.SunhineVersionXML, which Main may have replaced from the
                // config file; the result arrives in AutoUpdaterOnCheckForUpdateEvent.
                AutoUpdater.Start(Paths.SunhineVersionXML);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Failures here, such as an empty newest file or a non-numeric count, go only to the
        /// console and not to SendReport, so the server keeps its previous count.
        /// </summary>
        static void RemainPaperTimerCallback(Object o)
        {
            try
            {
                UpdateRemainPaperLog();
                Console.WriteLine("UPDATE: RemainPaper: " + DateTime.Now.ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Reports the paper count found in the newest file of the remaining-paper folder. Files
        /// are ordered by LastWriteTime, and only the last line of the last file is read; its first
        /// ';'-separated field is the count, so a final line "120;..." sends 120. An empty folder
        /// sends 0. A missing folder, an empty newest file or a non-integer first field throws to
        /// the caller before the database is touched.
        /// </summary>
        static void UpdateRemainPaperLog()
        {
            var directory = new DirectoryInfo(Paths.LogPrinterRemainPaperFolder);
            // GetFiles() without a pattern takes every file in the folder, not only .txt files as
            // the accounting readers do.
            var files = directory.GetFiles().OrderBy(f => f.LastWriteTime).ToList();

            Int32 remainPaper = 0;

            // ReadLines streams the file and Last() walks to its final line, so earlier counts in
            // the same file are ignored.
            if (files != null && files.Count > 0)
                remainPaper = Convert.ToInt32(File.ReadLines(files.Last().FullName).Last().Split(';')[0]);

            using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand("UPDATE_LOG_REMAINING_PAPER", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                    cmd.Parameters.Add("@iPaperCount", SqlDbType.Int).Value = remainPaper;

                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Builds an untyped table, whose columns all hold strings, from every *.txt file in the
        /// validator folder, one row per line split on ';'. Fields run
        /// iPrice;sCurrency;iSelectedMenu;UnixTime, so "1500;EUR;3;200" becomes price 1500,
        /// currency EUR, menu 3 and time 200. Lines with fewer than four fields, blank lines among
        /// them, are skipped and extra fields are dropped. The whole folder is read on every tick;
        /// deciding what is new is left to SendValidatorAccountingLog.
        /// </summary>
        static DataTable GetValidatorAccountingLog()
        {
            DataTable data = new DataTable();
            data.Columns.Add("iPrice");
            data.Columns.Add("sCurrency");
            data.Columns.Add("iSelectedMenu");
            data.Columns.Add("UnixTime");

            var directory = new DirectoryInfo(Paths.LogValidatorAccountingFolder);
            // Files are taken in the order GetFiles returns them; any ordering by time happens
            // later, in the Send method.
            var txtFilesOnly = directory.GetFiles("*.txt");
            foreach (var file in txtFilesOnly)
            {
                var lines = File.ReadAllLines(file.FullName);

                foreach (var line in lines)
                {
                    var words = line.Split(';');

                    if (words.Count() < 4)
                        continue;

                    data.Rows.Add(words[0].ToString(), words[1].ToString(), words[2].ToString(), words[3].ToString());
                }
            }

            return data;
        }

        /// <summary>
        /// Returns the result of GET_LOG_ACCOUNTING_MONEY_LAST for this device, or null when it has
        /// no rows, which the caller reads as nothing stored yet. Only Rows[0]["UnixTime"] is used
        /// afterwards, so the result must carry a UnixTime column.
        /// </summary>
        static DataTable GetLastValidatorAccountingLog()
        {
            using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
            {
                DataTable recordTable = new DataTable();

                using (SqlDataAdapter adapter = new SqlDataAdapter())
                {
                    // Fill uses the connection opened here and leaves it open; the outer using
                    // block closes it.
                    conn.Open();

                    adapter.SelectCommand = new SqlCommand("GET_LOG_ACCOUNTING_MONEY_LAST", conn);
                    adapter.SelectCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                    adapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                    adapter.Fill(recordTable);
                }

                if (recordTable.Rows.Count > 0)
                    return recordTable;
            }

            return null;
        }

        /// <summary>
        /// Inserts one row. The values are passed as strings, and SqlClient converts them to the
        /// declared SQL types when the command runs. Text that is not numeric in iPrice,
        /// iSelectedMenu or UnixTime throws; SendRow reports that row and the run goes on.
        /// </summary>
        static void AddValidatorAccountingLog(DataRow row)
        {
            // Each row is inserted on its own connection and command with no transaction across
            // rows, so rows inserted before a later failure stay stored.
            using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
            {
                conn.Open();

                using (SqlCommand cmd = new SqlCommand("ADD_LOG_ACCOUNTING_MONEY", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                    cmd.Parameters.Add("@iSelectedMenu", SqlDbType.TinyInt).Value = row["iSelectedMenu"].ToString();
                    cmd.Parameters.Add("@iPrice", SqlDbType.Int).Value = row["iPrice"].ToString();
                    cmd.Parameters.Add("@sCurrency", SqlDbType.NVarChar, 5).Value = row["sCurrency"].ToString();
                    cmd.Parameters.Add("@UnixTime", SqlDbType.BigInt).Value = row["UnixTime"].ToString();

                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Uploads validator lines newer than the server's last one. With a previous record, local
        /// rows are sorted on UnixTime and each row at or below the stored UnixTime is skipped:
        /// stored 200 and local 150, 200, 250 send only 250. Without a previous record, every local
        /// row is sent in file order. Each row goes through SendRow, so a malformed row is reported
        /// and skipped, while a database error ends the loop.
        /// </summary>
        static void SendValidatorAccountingLog()
        {
            DataTable last = GetLastValidatorAccountingLog();
            if (last != null)
            {
                DataView view = GetValidatorAccountingLog().DefaultView;
                // The sort is set on the view, and ToTable then returns a new table whose rows
                // follow that order.
                view.Sort = "UnixTime ASC";

                DataTable temp = view.ToTable();

                foreach (DataRow row in temp.Rows)
                {
                    SendRow("ValidatorTimerCallback", () =>
                    {
                        // The comparison runs inside SendRow, so a non-numeric UnixTime here
                        // throws FormatException and is reported as a bad row instead of ending
                        // the run.
                        if (Convert.ToInt64(row["UnixTime"]) <= Convert.ToInt64(last.Rows[0]["UnixTime"]))
                            return;

                        AddValidatorAccountingLog(row);
                    });
                }
            }
            else
            {
                // This path has no sort and no time check; the next tick takes the branch above
                // once the server returns a row for this device.
                foreach (DataRow row in GetValidatorAccountingLog().Rows)
                    SendRow("ValidatorTimerCallback", () => AddValidatorAccountingLog(row));
            }
        }

        /// <summary>
        /// Same reading rules as GetValidatorAccountingLog, with fields
        /// sCode;iSelectedMenu;UnixTime and at least three per line.
        /// </summary>
        static DataTable GetBarcodeAccountingLog()
        {
            DataTable data = new DataTable();
            data.Columns.Add("sCode");
            data.Columns.Add("iSelectedMenu");
            data.Columns.Add("UnixTime");

            var directory = new DirectoryInfo(Paths.LogBarcodeAccountingFolder);
            var txtFilesOnly = directory.GetFiles("*.txt");
            foreach (var file in txtFilesOnly)
            {
                var lines = File.ReadAllLines(file.FullName);

                foreach (var line in lines)
                {
                    var words = line.Split(';');

                    if (words.Count() < 3)
                        continue;

                    data.Rows.Add(words[0].ToString(), words[1].ToString(), words[2]);
                }
            }

            return data;
        }

        /// <summary>
        /// Barcode counterpart of GetLastValidatorAccountingLog, returning null when
        /// GET_LOG_ACCOUNTING_BARCODE_LAST has no rows.
        /// </summary>
        static DataTable GetLastBarcodeAccountingLog()
        {
            using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
            {
                DataTable recordTable = new DataTable();

                using (SqlDataAdapter adapter = new SqlDataAdapter())
                {
                    conn.Open();

                    adapter.SelectCommand = new SqlCommand("GET_LOG_ACCOUNTING_BARCODE_LAST", conn);
                    adapter.SelectCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                    adapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                    adapter.Fill(recordTable);
                }

                if (recordTable.Rows.Count > 0)
                    return recordTable;
            }

            return null;
        }

        /// <summary>
        /// Inserts one barcode row on its own connection; sCode is NVarChar(50) and iSelectedMenu
        /// TinyInt, both passed as strings that SqlClient converts when the command runs.
        /// </summary>
        static void AddBarcodeAccountingLog(DataRow row)
        {
            using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
            {
                conn.Open();

                using (SqlCommand cmd = new SqlCommand("ADD_LOG_ACCOUNTING_BARCODE", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                    cmd.Parameters.Add("@iSelectedMenu", SqlDbType.TinyInt).Value = row["iSelectedMenu"].ToString();
                    cmd.Parameters.Add("@sCode", SqlDbType.NVarChar, 50).Value = row["sCode"].ToString();
                    cmd.Parameters.Add("@UnixTime", SqlDbType.BigInt).Value = row["UnixTime"].ToString();
                    

                    cmd.ExecuteNonQuery();
                }

            }
        }

        /// <summary>
        /// Same upload rule as SendValidatorAccountingLog for barcode rows, with bad rows reported
        /// under BarcodeTimerCallback.
        /// </summary>
        static void SendBarcodeAccountingLog()
        {
            DataTable last = GetLastBarcodeAccountingLog();
            if (last != null)
            {
                DataView view = GetBarcodeAccountingLog().DefaultView;
                view.Sort = "UnixTime ASC";
                
                DataTable temp = view.ToTable();

                foreach (DataRow row in temp.Rows)
                {
                    SendRow("BarcodeTimerCallback", () =>
                    {
                        if (Convert.ToInt64(row["UnixTime"]) <= Convert.ToInt64(last.Rows[0]["UnixTime"]))
                            return;

                        AddBarcodeAccountingLog(row);
                    });
                }
            }
            else
            {
                foreach (DataRow row in GetBarcodeAccountingLog().Rows)
                    SendRow("BarcodeTimerCallback", () => AddBarcodeAccountingLog(row));
            }
        }

        /// <summary>
        /// Reads credit card lines with fifteen ';'-separated fields in the order of the columns
        /// below, whose trailing numbers give each field's index; UnixTime is field 14, the last.
        /// Lines with fewer than fifteen fields are skipped.
        /// </summary>
        static DataTable GetCreditCardAccountingLog()
        {
            DataTable data = new DataTable();
            data.Columns.Add("iPrice");              //0 
            data.Columns.Add("sCurrency");           //1
            data.Columns.Add("iSelectedMenu");       //2
            data.Columns.Add("sCardNo");             //3
            data.Columns.Add("sTerminalId");         //4
            data.Columns.Add("sBatchNo");            //5
            data.Columns.Add("StanNo");              //6
            data.Columns.Add("AuthorizationCode");   //7
            data.Columns.Add("Date");                //8
            data.Columns.Add("Time");                //9
            data.Columns.Add("ReferanceNo");         //10
            data.Columns.Add("MerchantId");          //11
            data.Columns.Add("AcquirerId");          //12
            data.Columns.Add("PaymentType");         //13
            data.Columns.Add("UnixTime");            //14

            var directory = new DirectoryInfo(Paths.LogCreditCardAccountingFolder);
            var txtFilesOnly = directory.GetFiles("*.txt");
            foreach (var file in txtFilesOnly)
            {
                var lines = File.ReadAllLines(file.FullName);

                foreach (var line in lines)
                {
                    var words = line.Split(';');

                    if (words.Count() < 15)
                        continue;

                    data.Rows.Add(words[0].ToString(), words[1].ToString(), words[2].ToString(), words[3].ToString(), words[4].ToString(), words[5].ToString()
                                   , words[6].ToString(), words[7].ToString(), words[8].ToString(), words[9].ToString(), words[10].ToString(), words[11].ToString()
                                   , words[12].ToString(), words[13].ToString(), words[14].ToString());
                }
            }

            return data;
        }

        /// <summary>
        /// Credit card counterpart of GetLastValidatorAccountingLog, returning null when
        /// GET_LOG_ACCOUNTING_CREDIT_CARD_LAST has no rows.
        /// </summary>
        static DataTable GetLastCreditCardAccountingLog()
        {
            using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
            {
                DataTable recordTable = new DataTable();

                using (SqlDataAdapter adapter = new SqlDataAdapter())
                {
                    conn.Open();

                    adapter.SelectCommand = new SqlCommand("GET_LOG_ACCOUNTING_CREDIT_CARD_LAST", conn);
                    adapter.SelectCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                    adapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                    adapter.Fill(recordTable);
                }

                if (recordTable.Rows.Count > 0)
                    return recordTable;
            }

            return null;
        }
        
        /// <summary>
        /// Only iSelectedMenu (TinyInt), iPrice (Int) and UnixTime (BigInt) are numeric parameters;
        /// the card, terminal, batch, date, time and other fields go through as NVarChar(255) text
        /// without parsing, so only the three numeric fields can make SendRow skip a row.
        /// </summary>
        static void AddCreditCardAccountingLog(DataRow row)
        {
            using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
            {
                conn.Open();

                using (SqlCommand cmd = new SqlCommand("ADD_LOG_ACCOUNTING_CREDIT_CARD", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                    cmd.Parameters.Add("@iSelectedMenu", SqlDbType.TinyInt).Value = row["iSelectedMenu"].ToString();
                    cmd.Parameters.Add("@iPrice", SqlDbType.Int).Value = row["iPrice"].ToString();
                    cmd.Parameters.Add("@sCurrency", SqlDbType.NVarChar, 5).Value = row["sCurrency"].ToString();
                    cmd.Parameters.Add("@sCardNo", SqlDbType.NVarChar, 255).Value = row["sCardNo"].ToString();
                    cmd.Parameters.Add("@sTerminalId", SqlDbType.NVarChar, 255).Value = row["sTerminalId"].ToString();
                    cmd.Parameters.Add("@sBatchNo", SqlDbType.NVarChar, 255).Value = row["sBatchNo"].ToString();
                    cmd.Parameters.Add("@StanNo", SqlDbType.NVarChar, 255).Value = row["StanNo"].ToString();
                    cmd.Parameters.Add("@AuthorizationCode", SqlDbType.NVarChar, 255).Value = row["AuthorizationCode"].ToString();
                    cmd.Parameters.Add("@Date", SqlDbType.NVarChar, 255).Value = row["Date"].ToString(); ;
                    cmd.Parameters.Add("@Time", SqlDbType.NVarChar, 255).Value = row["Time"].ToString(); ;
                    cmd.Parameters.Add("@ReferanceNo", SqlDbType.NVarChar, 255).Value = row["ReferanceNo"].ToString(); ;
                    cmd.Parameters.Add("@MerchantId", SqlDbType.NVarChar, 255).Value = row["MerchantId"].ToString(); ;
                    cmd.Parameters.Add("@AcquirerId", SqlDbType.NVarChar, 255).Value = row["AcquirerId"].ToString(); ;
                    cmd.Parameters.Add("@PaymentType", SqlDbType.NVarChar, 255).Value = row["PaymentType"].ToString(); ;
                    cmd.Parameters.Add("@UnixTime", SqlDbType.BigInt).Value = row["UnixTime"].ToString();

                    cmd.ExecuteNonQuery();
                }

            }
        }

        /// <summary>
        /// Same upload rule as SendValidatorAccountingLog for credit card rows, with bad rows
        /// reported under CreditCardTimerCallback.
        /// </summary>
        static void SendCreditCardAccountingLog()
        {
            DataTable last = GetLastCreditCardAccountingLog();
            if (last != null)
            {
                DataView view = GetCreditCardAccountingLog().DefaultView;
                view.Sort = "UnixTime ASC";
                
                DataTable temp = view.ToTable();

                foreach (DataRow row in temp.Rows)
                {
                    SendRow("CreditCardTimerCallback", () =>
                    {
                        if (Convert.ToInt64(row["UnixTime"]) <= Convert.ToInt64(last.Rows[0]["UnixTime"]))
                            return;

                        AddCreditCardAccountingLog(row);
                    });
                }
            }
            else
            {
                foreach (DataRow row in GetCreditCardAccountingLog().Rows)
                    SendRow("CreditCardTimerCallback", () => AddCreditCardAccountingLog(row));
            }
        }
        
        /// <summary>
        /// Same reading rules as the barcode reader, with fields sCode;iSelectedMenu;UnixTime,
        /// taken from the gateway folder.
        /// </summary>
        static DataTable GetGatewayAccountingLog()
        {
            DataTable data = new DataTable();
            data.Columns.Add("sCode");
            data.Columns.Add("iSelectedMenu");
            data.Columns.Add("UnixTime");

            var directory = new DirectoryInfo(Paths.LogGatewayAccountingFolder);
            var txtFilesOnly = directory.GetFiles("*.txt");

            foreach (var file in txtFilesOnly)
            {
                var lines = File.ReadAllLines(file.FullName);

                foreach (var line in lines)
                {
                    var words = line.Split(';');

                    if (words.Count() < 3)
                        continue;

                    data.Rows.Add(words[0].ToString(), words[1].ToString(), words[2].ToString());
                }
            }

            return data;
        }

        /// <summary>
        /// Gateway counterpart of GetLastValidatorAccountingLog, returning null when
        /// GET_LOG_ACCOUNTING_GATEWAY_LAST has no rows.
        /// </summary>
        static DataTable GetLastGatewayAccountingLog()
        {
            using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
            {
                DataTable recordTable = new DataTable();

                using (SqlDataAdapter adapter = new SqlDataAdapter())
                {
                    conn.Open();

                    adapter.SelectCommand = new SqlCommand("GET_LOG_ACCOUNTING_GATEWAY_LAST", conn);
                    adapter.SelectCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                    adapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                    adapter.Fill(recordTable);
                }

                if (recordTable.Rows.Count > 0)
                    return recordTable;
            }

            return null;
        }

        /// <summary>
        /// Inserts one gateway row with the same parameter types as the barcode insert, through
        /// ADD_LOG_ACCOUNTING_GATEWAY.
        /// </summary>
        static void AddGatewayAccountingLog(DataRow row)
        {
            using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
            {
                conn.Open();

                using (SqlCommand cmd = new SqlCommand("ADD_LOG_ACCOUNTING_GATEWAY", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                    cmd.Parameters.Add("@iSelectedMenu", SqlDbType.TinyInt).Value = row["iSelectedMenu"].ToString();
                    cmd.Parameters.Add("@sCode", SqlDbType.NVarChar, 50).Value = row["sCode"].ToString();
                   
                    cmd.Parameters.Add("@UnixTime", SqlDbType.BigInt).Value = row["UnixTime"].ToString();

                    cmd.ExecuteNonQuery();
                }

            }
        }

        /// <summary>
        /// Same upload rule as SendValidatorAccountingLog for gateway rows, with bad rows reported
        /// under GatewayTimerCallback.
        /// </summary>
        static void SendGatewayAccountingLog()
        {
            DataTable last = GetLastGatewayAccountingLog();
            if (last != null)
            {
                DataView view = GetGatewayAccountingLog().DefaultView;
                view.Sort = "UnixTime ASC";
                
                DataTable temp = view.ToTable();

                foreach (DataRow row in temp.Rows)
                {
                    SendRow("GatewayTimerCallback", () =>
                    {
                        if (Convert.ToInt64(row["UnixTime"]) <= Convert.ToInt64(last.Rows[0]["UnixTime"]))
                            return;

                        AddGatewayAccountingLog(row);
                    });
                }
            }
            else
            {
                foreach (DataRow row in GetGatewayAccountingLog().Rows)
                    SendRow("GatewayTimerCallback", () => AddGatewayAccountingLog(row));
            }
        }

        /// <summary>
        /// The field order differs from the other three-field logs:
        /// iSelectedMenu;Freepass;UnixTime, with the menu first. Lines with fewer than three fields
        /// are skipped.
        /// </summary>
        static DataTable GetFreepassAccountingLog()
        {
            DataTable data = new DataTable();
            data.Columns.Add("iSelectedMenu");
            data.Columns.Add("Freepass");
            data.Columns.Add("UnixTime");

            var directory = new DirectoryInfo(Paths.LogFreepassAccountingFolder);
            var txtFilesOnly = directory.GetFiles("*.txt");

            foreach (var file in txtFilesOnly)
            {
                var lines = File.ReadAllLines(file.FullName);

                foreach (var line in lines)
                {
                    var words = line.Split(';');

                    if (words.Count() < 3)
                        continue;

                    data.Rows.Add(words[0].ToString(), words[1].ToString(), words[2].ToString());
                }
            }

            return data;
        }

        /// <summary>
        /// Freepass counterpart of GetLastValidatorAccountingLog, returning null when
        /// GET_LOG_ACCOUNTING_FREEPASS_LAST has no rows.
        /// </summary>
        static DataTable GetLastFreepassAccountingLog()
        {
            using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
            {
                DataTable recordTable = new DataTable();

                using (SqlDataAdapter adapter = new SqlDataAdapter())
                {
                    conn.Open();

                    adapter.SelectCommand = new SqlCommand("GET_LOG_ACCOUNTING_FREEPASS_LAST", conn);
                    adapter.SelectCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                    adapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                    adapter.Fill(recordTable);
                }

                if (recordTable.Rows.Count > 0)
                    return recordTable;
            }

            return null;
        }

        /// <summary>
        /// Inserts one freepass row; the Freepass text goes as NVarChar(50) and the menu as
        /// TinyInt.
        /// </summary>
        static void AddFreepassAccountingLog(DataRow row)
        {
            using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
            {
                conn.Open();

                using (SqlCommand cmd = new SqlCommand("ADD_LOG_ACCOUNTING_FREEPASS", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                    cmd.Parameters.Add("@iSelectedMenu", SqlDbType.TinyInt).Value = row["iSelectedMenu"].ToString();
                    cmd.Parameters.Add("@Freepass", SqlDbType.NVarChar, 50).Value = row["Freepass"].ToString();
                    cmd.Parameters.Add("@UnixTime", SqlDbType.BigInt).Value = row["UnixTime"].ToString();

                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Same upload rule as SendValidatorAccountingLog for freepass rows, with bad rows reported
        /// under FreepassTimerCallback.
        /// </summary>
        static void SendFreepassAccountingLog()
        {
            DataTable last = GetLastFreepassAccountingLog();
            if (last != null)
            {
                DataView view = GetFreepassAccountingLog().DefaultView;
                view.Sort = "UnixTime ASC";

                DataTable temp = view.ToTable();

                foreach (DataRow row in temp.Rows)
                {
                    SendRow("FreepassTimerCallback", () =>
                    {
                        if (Convert.ToInt64(row["UnixTime"]) <= Convert.ToInt64(last.Rows[0]["UnixTime"]))
                            return;

                        AddFreepassAccountingLog(row);
                    });
                }
            }
            else
            {
                foreach (DataRow row in GetFreepassAccountingLog().Rows)
                    SendRow("FreepassTimerCallback", () => AddFreepassAccountingLog(row));
            }
        }

        /// <summary>
        /// Same reading rules as the barcode reader, with fields sCode;iSelectedMenu;UnixTime,
        /// taken from Paths.LogCampainFolder.
        /// </summary>
        static DataTable GetCampainAccountingLog()
        {
            DataTable data = new DataTable();
            data.Columns.Add("sCode");
            data.Columns.Add("iSelectedMenu");
            data.Columns.Add("UnixTime");

            var directory = new DirectoryInfo(Paths.LogCampainFolder);
            var txtFilesOnly = directory.GetFiles("*.txt");

            foreach (var file in txtFilesOnly)
            {
                var lines = File.ReadAllLines(file.FullName);

                foreach (var line in lines)
                {
                    var words = line.Split(';');

                    if (words.Count() < 3)
                        continue;

                    data.Rows.Add(words[0].ToString(), words[1].ToString(), words[2]);
                }
            }

            return data;
        }

        /// <summary>
        /// Campaign counterpart of GetLastValidatorAccountingLog, returning null when
        /// GET_LOG_ACCOUNTING_CAMPAIN_LAST has no rows.
        /// </summary>
        static DataTable GetLastCampainAccountingLog()
        {
            using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
            {
                DataTable recordTable = new DataTable();

                using (SqlDataAdapter adapter = new SqlDataAdapter())
                {
                    conn.Open();

                    adapter.SelectCommand = new SqlCommand("GET_LOG_ACCOUNTING_CAMPAIN_LAST", conn);
                    adapter.SelectCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                    adapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                    adapter.Fill(recordTable);
                }

                if (recordTable.Rows.Count > 0)
                    return recordTable;
            }

            return null;
        }

        /// <summary>
        /// Inserts one campaign row with the same parameter types as the barcode insert, through
        /// ADD_LOG_ACCOUNTING_CAMPAIN.
        /// </summary>
        static void AddCampainAccountingLog(DataRow row)
        {
            using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
            {
                conn.Open();

                using (SqlCommand cmd = new SqlCommand("ADD_LOG_ACCOUNTING_CAMPAIN", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                    cmd.Parameters.Add("@iSelectedMenu", SqlDbType.TinyInt).Value = row["iSelectedMenu"].ToString();
                    cmd.Parameters.Add("@sCode", SqlDbType.NVarChar, 50).Value = row["sCode"].ToString();
                    
                    cmd.Parameters.Add("@UnixTime", SqlDbType.BigInt).Value = row["UnixTime"].ToString();

                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Same upload rule as SendValidatorAccountingLog for campaign rows, with bad rows reported
        /// under CampainTimerCallback.
        /// </summary>
        static void SendCampainLog()
        {
            DataTable last = GetLastCampainAccountingLog();
            if (last != null)
            {
                DataView view = GetCampainAccountingLog().DefaultView;
                view.Sort = "UnixTime ASC";

                DataTable temp = view.ToTable();

                foreach (DataRow row in temp.Rows)
                {
                    SendRow("CampainTimerCallback", () =>
                    {
                        if (Convert.ToInt64(row["UnixTime"]) <= Convert.ToInt64(last.Rows[0]["UnixTime"]))
                            return;

                        AddCampainAccountingLog(row);
                    });
                }
            }
            else
            {
                foreach (DataRow row in GetCampainAccountingLog().Rows)
                    SendRow("CampainTimerCallback", () => AddCampainAccountingLog(row));
            }
        }

        /// <summary>
        /// Reads two fields per line, Country;UnixTime, with no menu; lines with fewer than two
        /// fields are skipped.
        /// </summary>
        static DataTable GetBiometricCountryUsageLog()
        {
            DataTable data = new DataTable();
            data.Columns.Add("Country");
            data.Columns.Add("UnixTime");

            var directory = new DirectoryInfo(Paths.LogMenuBiometricCountryUsageFolder);
            var txtFilesOnly = directory.GetFiles("*.txt");
            foreach (var file in txtFilesOnly)
            {
                var lines = File.ReadAllLines(file.FullName);

                foreach (var line in lines)
                {
                    var words = line.Split(';');

                    if (words.Count() < 2)
                        continue;

                    data.Rows.Add(words[0].ToString(), words[1].ToString());                                  
                }
            }

            return data;
        }

        /// <summary>
        /// Biometric counterpart of GetLastValidatorAccountingLog, returning null when
        /// GET_LOG_BIOMETRIC_COUNTRY_USAGE_LAST has no rows.
        /// </summary>
        static DataTable GetLastBiometricCountryUsageLog()
        {
            using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
            {
                DataTable recordTable = new DataTable();

                using (SqlDataAdapter adapter = new SqlDataAdapter())
                {
                    conn.Open();

                    adapter.SelectCommand = new SqlCommand("GET_LOG_BIOMETRIC_COUNTRY_USAGE_LAST", conn);
                    adapter.SelectCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                    adapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                    adapter.Fill(recordTable);
                }

                if (recordTable.Rows.Count > 0)
                    return recordTable;
            }

            return null;
        }

        /// <summary>
        /// Inserts one biometric row; only UnixTime is numeric, so it is the one field that can
        /// make SendRow skip the row.
        /// </summary>
        static void AddBiometricCountryUsageLog(DataRow row)
        {
            using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
            {
                conn.Open();

                using (SqlCommand cmd = new SqlCommand("ADD_LOG_BIOMETRIC_COUNTRY_USAGE", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                    cmd.Parameters.Add("@Country", SqlDbType.NVarChar, 50).Value = row["Country"].ToString();
                    cmd.Parameters.Add("@UnixTime", SqlDbType.BigInt).Value = row["UnixTime"].ToString();

                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Same upload rule as SendValidatorAccountingLog for biometric rows, with bad rows
        /// reported under BiometricCountryUsageTimerCallback.
        /// </summary>
        static void SendBiometricCountryUsageLog()
        {
            DataTable last = GetLastBiometricCountryUsageLog();
            if (last != null)
            {
                DataView view = GetBiometricCountryUsageLog().DefaultView;
                view.Sort = "UnixTime ASC";

                DataTable temp = view.ToTable();

                foreach (DataRow row in temp.Rows)
                {
                    SendRow("BiometricCountryUsageTimerCallback", () =>
                    {
                        if (Convert.ToInt64(row["UnixTime"]) <= Convert.ToInt64(last.Rows[0]["UnixTime"]))
                            return;

                        AddBiometricCountryUsageLog(row);
                    });
                }
            }
            else
            {
                foreach (DataRow row in GetBiometricCountryUsageLog().Rows)
                    SendRow("BiometricCountryUsageTimerCallback", () => AddBiometricCountryUsageLog(row));
            }
        }

        /// <summary>
        /// Calls UPDATE_LAST_SEEN once for every running process whose name contains "sunshine-v5";
        /// when none runs, nothing is sent, so the server's last-seen value moves only while the
        /// kiosk runs. It has no catch, so a database error goes up to UpdateTimerCallback.
        /// </summary>
        static void UpdateLastSeen()
        {
            Process[] processlist = Process.GetProcesses();

            foreach (Process process in processlist)
            {
                // ProcessName has no .exe suffix, and ToLower makes the match ignore case, so a
                // process named Sunshine-v5 matches.
                if (process.ProcessName.ToLower().Contains("sunshine-v5"))
                {
                    using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
                    {
                        conn.Open();
                        using (SqlCommand cmd = new SqlCommand("UPDATE_LAST_SEEN", conn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;

                            cmd.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;

                            cmd.ExecuteNonQuery();
                        }
                    }

                    Console.WriteLine("UPDATE: Last Seen: " + DateTime.Now);
                }
            }
        }

        /// <summary>
        /// Reports the FileVersion of Sunshine-v5.exe found in the current working directory, the
        /// same directory Main passes to RunProcess. Errors such as a missing file are printed here
        /// and not rethrown, so the caller still runs its update check.
        /// </summary>
        static void UpdateVersion()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(Paths.ConnectionVelvalinDB))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand("UPDATE_VERSION", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;

                        cmd.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                        cmd.Parameters.Add("@sVersion", SqlDbType.NVarChar, 50).Value = FileVersionInfo.GetVersionInfo(Path.Combine(Directory.GetCurrentDirectory(), "Sunshine-v5.exe")).FileVersion;

                        cmd.ExecuteNonQuery();
                    }

                    Console.WriteLine("UPDATE: Version: " + DateTime.Now);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
