/*
 * Each test builds a KioskHost, seeds log files, database flags or files in the program folder,
 * and runs Log.exe until a condition on its output, the database or the file system holds. It then
 * checks rows, files, requested paths or the exit code. The conditions passed to RunLog are polled
 * while Log runs, so Count's queries repeat until a row appears or 40 seconds pass. Uploads are
 * checked column by column, and restarts by the flag being reset to 0 and by the arguments the
 * shutdown program recorded.
 */
using Const;
using System;
using System.Diagnostics;
using System.IO;
using Tests;
using Xunit;

namespace Kiosk.Tests
{
    /// <summary>
    /// Each test runs Log.exe as the kiosk does, against a fresh database in the stand-in, and
    /// checks what reached the database or what was run.
    /// </summary>
    public class LogTests
    {
        /// <summary>
        /// Counts the rows of one table for this kiosk's device only. Inside a RunLog condition a
        /// SqlException from it counts as not done yet.
        /// </summary>
        static int Count(KioskHost kiosk, string table) => Convert.ToInt32(kiosk.Query("SELECT COUNT(*) FROM " + table + " WHERE iDeviceID = @p0", kiosk.DeviceId).Rows[0][0]);

        /// <summary>
        /// Each case gives a Paths property name, one semicolon-separated log line, the target
        /// table and the expected column=value pairs joined by '|'. For example,
        /// "10;EUR;1;1765600000" should give iPrice 10, sCurrency EUR, iSelectedMenu 1 and UnixTime
        /// 1765600000.
        /// </summary>
        [Theory]
        [InlineData(nameof(Paths.LogValidatorAccountingFolder), "10;EUR;1;1765600000", "TB_LOG_ACCOUNTING_MONEY", "iPrice=10|sCurrency=EUR|iSelectedMenu=1|UnixTime=1765600000")]
        [InlineData(nameof(Paths.LogBarcodeAccountingFolder), "B123;2;1765600000", "TB_LOG_ACCOUNTING_BARCODE", "sCode=B123|iSelectedMenu=2|UnixTime=1765600000")]
        [InlineData(nameof(Paths.LogCreditCardAccountingFolder), "25;TRY;3;4355****1234;T01;B02;S03;A04;20261213;1200;R05;M06;Q07;SALE;1765600000", "TB_LOG_ACCOUNTING_CREDIT_CARD",
            "iPrice=25|sCurrency=TRY|iSelectedMenu=3|sCardNo=4355****1234|sTerminalId=T01|sBatchNo=B02|StanNo=S03|AuthorizationCode=A04|Date=20261213|Time=1200|ReferanceNo=R05|MerchantId=M06|AcquirerId=Q07|PaymentType=SALE|UnixTime=1765600000")]
        [InlineData(nameof(Paths.LogGatewayAccountingFolder), "G456;4;1765600000", "TB_LOG_ACCOUNTING_GATEWAY", "sCode=G456|iSelectedMenu=4|UnixTime=1765600000")]
        [InlineData(nameof(Paths.LogFreepassAccountingFolder), "5;FREE1;1765600000", "TB_LOG_ACCOUNTING_FREEPASS", "iSelectedMenu=5|Freepass=FREE1|UnixTime=1765600000")]
        [InlineData(nameof(Paths.LogCampainFolder), "C789;6;1765600000", "TB_LOG_ACCOUNTING_CAMPAIN", "sCode=C789|iSelectedMenu=6|UnixTime=1765600000")]
        [InlineData(nameof(Paths.LogMenuBiometricCountryUsageFolder), "TR;1765600000", "TB_LOG_BIOMETRIC_COUNTRY_USAGE", "Country=TR|UnixTime=1765600000")]
        public void Accounting_log_line_is_uploaded(string folder, string line, string table, string expected)
        {
            using (var kiosk = new KioskHost())
            {
                // The property name is resolved by reflection to the folder path, which Seed then
                // maps under the kiosk's AppData.
                kiosk.Seed((string)typeof(Paths).GetProperty(folder).GetValue(null), "2026-12-13.txt", line);

                kiosk.RunLog(o => Count(kiosk, table) > 0);

                var rows = kiosk.Query("SELECT * FROM " + table + " WHERE iDeviceID = @p0", kiosk.DeviceId).Rows;
                // Exactly one row means the line went up once and was not repeated.
                Assert.Equal(1, rows.Count);
                // Each "column=value" pair is split on '=', and the column's value as a string
                // must equal the text after it, so expected values cannot contain '=' or '|'.
                foreach (var pair in expected.Split('|'))
                    Assert.Equal(pair.Split('=')[1], Convert.ToString(rows[0][pair.Split('=')[0]]));
            }
        }

        [Fact]
        public void Remaining_paper_is_the_last_line_of_the_newest_file()
        {
            using (var kiosk = new KioskHost())
            {
                // The newest file has two lines, so 412, its last line, is expected rather than
                // its first line (420) or the older file's 500.
                kiosk.Seed(Paths.LogPrinterRemainPaperFolder, "new.txt", "420;2026-12-13", "412;2026-12-13");
                kiosk.Seed(Paths.LogPrinterRemainPaperFolder, "old.txt", "500;2026-12-12");
                // old.txt was written after new.txt, so without back-dating it by a day it would
                // be the newest file and 500 would be expected.
                File.SetLastWriteTime(Path.Combine(kiosk.Local(Paths.LogPrinterRemainPaperFolder), "old.txt"), DateTime.Now.AddDays(-1));

                kiosk.RunLog(o => Count(kiosk, "TB_LOG_REMAINING_PAPER") > 0);

                Assert.Equal(412, Convert.ToInt32(kiosk.Query("SELECT iPaperCount FROM TB_LOG_REMAINING_PAPER WHERE iDeviceID = @p0", kiosk.DeviceId).Rows[0][0]));
            }
        }

        [Fact]
        public void OS_restart_request_is_accepted_then_the_machine_restarts()
        {
            using (var kiosk = new KioskHost())
            {
                // The update has no WHERE clause, but the database holds only this kiosk's device
                // row.
                kiosk.Execute("UPDATE TB_DEVICE SET isRestart = @p0", 1);

                // The shutdown program first on PATH writes to the file that SHUTDOWN_LOG names,
                // so that file's appearance means Log ran shutdown.
                kiosk.RunLog(o => File.Exists(kiosk.ShutdownLog));

                // The flag reset to 0 shows Log accepted the request; "/r" is shutdown's restart
                // switch.
                Assert.Equal(0, Convert.ToInt32(kiosk.Query("SELECT isRestart FROM TB_DEVICE WHERE iID = @p0", kiosk.DeviceId).Rows[0][0]));
                Assert.Equal("/r", File.ReadAllText(kiosk.ShutdownLog).Trim());
            }
        }

        [Fact]
        public void App_restart_request_is_accepted_then_Start_runs()
        {
            using (var kiosk = new KioskHost())
            {
                kiosk.Execute("UPDATE TB_DEVICE SET isExeRestart = @p0", 1);
                // Start.exe here is a script that leaves a mark when it is run; the real one
                // restarts the kiosk.
                string start = Path.Combine(kiosk.ProgramDir, "Start.exe");
                // touch makes "started" in the script's working directory, and the checks look for
                // it in the program folder.
                File.WriteAllText(start, "#!/bin/sh\ntouch started\n");
                // Without the execute bit the script could not be run.
                Process.Start("chmod", "+x " + start).WaitForExit();

                // Waits until the script has left its mark.
                kiosk.RunLog(o => File.Exists(Path.Combine(kiosk.ProgramDir, "started")));

                // As with the OS restart, Log must clear the request flag.
                Assert.Equal(0, Convert.ToInt32(kiosk.Query("SELECT isExeRestart FROM TB_DEVICE WHERE iID = @p0", kiosk.DeviceId).Rows[0][0]));
                Assert.True(File.Exists(Path.Combine(kiosk.ProgramDir, "started")));
            }
        }

        [Fact]
        public void Last_seen_and_version_are_reported_while_the_kiosk_runs()
        {
            using (var kiosk = new KioskHost())
            {
                // Any file with a version resource serves as Sunshine-v5.exe for the version report.
                File.Copy(Path.Combine(kiosk.ProgramDir, "Const.dll"), Path.Combine(kiosk.ProgramDir, "Sunshine-v5.exe"));

                // Waits until Log prints its version report line.
                kiosk.RunLog(o => o.Contains("UPDATE: Version"));

                var device = kiosk.Query("SELECT dLastUpdate, sVersion FROM TB_DEVICE WHERE iID = @p0", kiosk.DeviceId).Rows[0];
                Assert.NotEqual(DBNull.Value, device["dLastUpdate"]);
                // The expected version is the one read from the copied Const.dll.
                Assert.Equal("5.0.0.0", device["sVersion"]);
            }
        }

        [Fact]
        public void Newer_version_stops_the_kiosk_downloads_and_starts_the_update_then_restarts_the_machine()
        {
            using (var kiosk = new KioskHost())
            {
                var requested = kiosk.ServeVersion("5.0.0.1");

                kiosk.RunLog(o => File.Exists(kiosk.ShutdownLog));

                // The version file is fetched first, then the update; each path is followed by a
                // space.
                Assert.Equal("/version.xml /update.exe ", requested.ToString());
                // The update lands in the kiosk's temporary folder, because RunLog sets TMPDIR to
                // Dir.
                Assert.True(File.Exists(Path.Combine(kiosk.Dir, "update.exe")));
                // The running Sunshine-v5 copy must have been stopped before the update.
                Assert.True(kiosk.Sunshine.WaitForExit(5000));
                // "/r /t 10" asks for a restart after ten seconds.
                Assert.Equal("/r /t 10", File.ReadAllText(kiosk.ShutdownLog).Trim());
            }
        }

        [Fact]
        public void Failed_upload_is_reported_to_the_database_and_the_later_lines_still_go_up()
        {
            using (var kiosk = new KioskHost())
            {
                // The first line's price "ten" is not a number and fails to upload; the second
                // line is valid.
                kiosk.Seed(Paths.LogValidatorAccountingFolder, "2026-12-13.txt", "ten;EUR;1;1765600000", "10;EUR;1;1765600100");

                kiosk.RunLog(o => o.Contains("UPDATE: Validator Accounting"));

                var error = kiosk.Query("SELECT DeviceId, Text FROM TB_ERROR_LOG").Rows[0];
                Assert.Equal(kiosk.DeviceId, Convert.ToInt32(error["DeviceId"]));
                // The error text starts with the name of the callback that failed.
                Assert.StartsWith("ValidatorTimerCallback:", (string)error["Text"]);
                var rows = kiosk.Query("SELECT iPrice FROM TB_LOG_ACCOUNTING_MONEY WHERE iDeviceID = @p0", kiosk.DeviceId).Rows;
                Assert.Equal(1, rows.Count);
                // Only the valid line's price, 10, reached the table.
                Assert.Equal(10, Convert.ToInt32(rows[0][0]));
            }
        }

        [Fact]
        public void Unreachable_database_leaves_Log_running()
        {
            using (var kiosk = new KioskHost())
            {
                // Nothing listens on the port; each upload and each error report fails to connect.
                string config = Path.Combine(kiosk.ProgramDir, "Log.exe.config");
                // Points Log at a free port where nothing listens, with a 2-second timeout and
                // pooling off so that each attempt connects anew.
                File.WriteAllText(config, File.ReadAllText(config).Replace(kiosk.ConnectionString,
                    "Data Source=127.0.0.1," + SqlServerStandIn.FreePort() + ";Initial Catalog=DB_VELVALIN;User ID=kiosk;Password=kiosk;Connection Timeout=2;Pooling=false"));
                // The condition ignores the output, so Log runs for about ten seconds of failing
                // attempts.
                var until = DateTime.Now.AddSeconds(10);

                kiosk.RunLog(o => DateTime.Now > until);

                // 0 means Log ended on the line from standard input instead of exiting on its own
                // or being killed.
                Assert.Equal(0, kiosk.ExitCode);
            }
        }

        [Fact]
        public void Lines_already_uploaded_are_not_sent_again()
        {
            using (var kiosk = new KioskHost())
            {
                // An already uploaded row with UnixTime 1765600100; the seeded lines carry
                // 1765600000, 1765600100 and 1765600200.
                kiosk.Execute("INSERT INTO TB_LOG_ACCOUNTING_BARCODE (iDeviceID, iSelectedMenu, sCode, UnixTime, dInsertDate) VALUES (@p0, 1, @p1, @p2, @p3)", kiosk.DeviceId, "OLD", 1765600100, DateTime.Now);
                kiosk.Seed(Paths.LogBarcodeAccountingFolder, "2026-12-13.txt", "A;1;1765600000", "B;1;1765600100", "C;1;1765600200");

                kiosk.RunLog(o => o.Contains("UPDATE: Barcode Accounting"));

                var rows = kiosk.Query("SELECT sCode FROM TB_LOG_ACCOUNTING_BARCODE WHERE iDeviceID = @p0 ORDER BY UnixTime", kiosk.DeviceId).Rows;
                // Only the stored row and C remain: A (earlier) and B (the same time) were not
                // sent, so only lines after the stored time go up.
                Assert.Equal(2, rows.Count);
                // Ordered by UnixTime, C comes after the stored row.
                Assert.Equal("C", rows[1][0]);
            }
        }

        [Fact]
        public void Lines_with_too_few_fields_are_skipped()
        {
            using (var kiosk = new KioskHost())
            {
                // The first line has 14 fields and lacks the payment type, while the second has
                // the full 15.
                kiosk.Seed(Paths.LogCreditCardAccountingFolder, "2026-12-13.txt",
                    "25;TRY;3;4355****1234;T01;B02;S03;A04;20261213;1200;R05;M06;Q07;1765600000",
                    "30;TRY;3;4355****1234;T01;B02;S03;A04;20261213;1200;R05;M06;Q07;SALE;1765600100");

                kiosk.RunLog(o => o.Contains("UPDATE: Credit Card Accounting"));

                var rows = kiosk.Query("SELECT iPrice FROM TB_LOG_ACCOUNTING_CREDIT_CARD WHERE iDeviceID = @p0", kiosk.DeviceId).Rows;
                Assert.Equal(1, rows.Count);
                // Only the complete line, priced 30, was uploaded.
                Assert.Equal(30, Convert.ToInt32(rows[0][0]));
            }
        }
    }
}
