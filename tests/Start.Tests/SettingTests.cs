using Const;
using IniParser;
using Start.Statics;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Text.RegularExpressions;
using Tests;
using Xunit;

namespace Start.Tests
{
    public class SettingTests
    {
        // Start's own LoadFromDatabase, through its EF model and App.config connection string,
        // against a fresh stand-in database with two devices: settings.ini holds the rows of the
        // device named in MainWindow.DeviceName, and nothing of the other one.
        [Fact]
        public void Load_writes_the_named_devices_rows_to_settings_ini()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "start-" + Path.GetRandomFileName())).FullName;
            try
            {
                using (var db = new SqlServerStandIn(Path.Combine(dir, "db.sqlite")))
                {
                    // Group ids run opposite to device ids.
                    db.Execute("INSERT INTO TB_GROUP (sGroup) VALUES (@p0), (@p1)", "Ankara", "Istanbul");
                    Device(db, "KIOSK-A", "Blue", 7, "Istanbul", 10, "Pasaport", "en", "tr");
                    Device(db, "KIOSK-B", "Red", 3, "Ankara", 40, "Vize", "de");
                    db.Execute("UPDATE TB_DEVICE SET FreeOne = @p0, FreeOne_CaptureTime = @p1 WHERE sDevice = @p2", 1, 5, "KIOSK-A");
                    db.Execute("INSERT INTO TB_COUNTRIES (Country, IdentyCode, PassportCode, VisaCode, VesCode) VALUES (@p0, @p1, @p2, @p3, @p4)", "TR", "T1", "T2", "T3", "T4");
                    db.Execute("INSERT INTO TB_COUNTRIES (Country, IdentyCode, PassportCode, VisaCode, VesCode) VALUES (@p0, @p1, @p2, @p3, @p4)", "DE", "D1", "D2", "D3", "D4");

                    LoadInStart(db, dir, "KIOSK-A");
                }

                var ini = new FileIniDataParser().ReadFile(Path.Combine(dir, "settings.ini"), Encoding.UTF8);
                Assert.Equal(new[] { "AYARLAR", "DİL", "ÜLKE", "TR", "BELGE", "DEKUPE" }, ini.Sections.Select(s => s.SectionName));
                Assert.Equal("KIOSK-A|Blue|7||Istanbul|1|5", string.Join("|", new[] { "sDevice", "Theme", "Volume", "dLastUpdate", "sGroup", "FreeOne", "FreeOne_CaptureTime" }.Select(k => ini["AYARLAR"][k])));
                Assert.Equal(10, ini["AYARLAR"].Count(k => k.KeyName.StartsWith("FreeOne_")));
                Assert.Equal("en=1 tr=1", Keys(ini["DİL"]));
                Assert.Equal("TR=1", Keys(ini["ÜLKE"]));
                Assert.Equal("4=10 8=20 12=30", Keys(ini["TR"]));
                Assert.Equal("Pasaport=1", Keys(ini["BELGE"]));
                Assert.Equal("TR_Kimlik=T1 TR_Pasaport=T2 TR_Vize=T3 TR_Vesikalık=T4 DE_Kimlik=D1 DE_Pasaport=D2 DE_Vize=D3 DE_Vesikalık=D4", Keys(ini["DEKUPE"]));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // A device with no group still gets its settings, with an empty sGroup. A device that is not
        // in the database leaves settings.ini as it was, and the failure is in the system error log.
        [Fact]
        public void Load_without_a_group_or_without_a_device_row()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "start-" + Path.GetRandomFileName())).FullName;
            try
            {
                using (var db = new SqlServerStandIn(Path.Combine(dir, "db.sqlite")))
                {
                    db.Execute("INSERT INTO TB_DEVICE (sDevice, Theme) VALUES (@p0, @p1)", "KIOSK-C", "Green");
                    LoadInStart(db, dir, "KIOSK-C");
                    var ini = new FileIniDataParser().ReadFile(Path.Combine(dir, "settings.ini"), Encoding.UTF8);
                    Assert.Equal("KIOSK-C|Green|", string.Join("|", new[] { "sDevice", "Theme", "sGroup" }.Select(k => ini["AYARLAR"][k])));

                    File.WriteAllText(Path.Combine(dir, "settings.ini"), "[AYARLAR]\nsDevice = KIOSK-X\n");
                    LoadInStart(db, dir, "KIOSK-X");
                    Assert.Equal("[AYARLAR]\nsDevice = KIOSK-X\n", File.ReadAllText(Path.Combine(dir, "settings.ini")));
                    Assert.StartsWith("LoadFromDatabase:", File.ReadAllText(Directory.GetFiles(dir, "*.txt").Single()));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // Start reads DB_VELVALINEntities from its App.config, the test's config file. Start runs
        // in a domain of its own, whose copy of that file points at the stand-in; settings.ini and
        // the system error log are in dir.
        static void LoadInStart(SqlServerStandIn db, string dir, string device)
        {
            string config = Path.Combine(dir, "Start.config");
            File.WriteAllText(config, Regex.Replace(File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile), "Data Source=[^;]*", "Data Source=127.0.0.1," + db.Port));
            var start = AppDomain.CreateDomain("Start", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            start.SetData("dir", dir);
            start.SetData("device", device);
            start.DoCallBack(LoadWithoutWpf);
            AppDomain.Unload(start);
        }

        // In Start's domain. Mono has no WPF, and MainWindow derives from its Window: an empty
        // stand-in type lets it load (where WPF exists this handler is never asked). A method of
        // its own touches MainWindow, so the handler is in place before that type is loaded.
        static void LoadWithoutWpf()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                var name = new AssemblyName(e.Name).Name;
                if (name != "PresentationFramework") return null;
                var wpf = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(name), AssemblyBuilderAccess.Run);
                var module = wpf.DefineDynamicModule(name);
                foreach (var type in new[] { "System.Windows.Application", "System.Windows.Window", "System.Windows.Controls.TextBox" })
                    module.DefineType(type, TypeAttributes.Public).CreateType();
                return wpf;
            };
            Load();
        }

        static void Load()
        {
            Paths.SettingsIniPath = Path.Combine((string)AppDomain.CurrentDomain.GetData("dir"), "settings.ini");
            Paths.LogSystemErrorFolder = (string)AppDomain.CurrentDomain.GetData("dir");
            MainWindow.DeviceName = (string)AppDomain.CurrentDomain.GetData("device");
            Setting.Instance.LoadFromDatabase();
        }

        static string Keys(IniParser.Model.KeyDataCollection keys) => string.Join(" ", keys.Select(k => k.KeyName + "=" + k.Value));

        // A device row and its group match, biometric country (prices p, 2p, 3p), document and languages.
        static void Device(SqlServerStandIn db, string name, string theme, int volume, string group, int price, string document, params string[] languages)
        {
            db.Execute("INSERT INTO TB_DEVICE (sDevice, Theme, Volume) VALUES (@p0, @p1, @p2)", name, theme, volume);
            int id = Convert.ToInt32(db.Query("SELECT iID FROM TB_DEVICE WHERE sDevice = @p0", name).Rows[0][0]);
            db.Execute("INSERT INTO TB_DEVICE_GROUP_MATCH (iGroupID, iDeviceID) SELECT iID, @p1 FROM TB_GROUP WHERE sGroup = @p0", group, id);
            db.Execute("INSERT INTO TB_BIOMETRIC_COUNTRIES VALUES (@p0, @p1, @p2, @p3, @p4)", id, "TR", price, 2 * price, 3 * price);
            db.Execute("INSERT INTO TB_BIOMETRIC_DOCUMENTS VALUES (@p0, @p1)", id, document);
            foreach (var language in languages)
                db.Execute("INSERT INTO TB_DEVICE_LANGUAGES VALUES (@p0, @p1)", id, language);
        }
    }
}
