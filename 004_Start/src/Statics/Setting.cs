using IniParser.Model;
using IniParser;
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Controls;
using Start;
using System.IO;
using Const;

namespace Start.Statics
{
    public sealed class Setting
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the instance once, even when several threads
        /// ask at the same time.
        /// </summary>
        private static readonly Lazy<Setting> lazy = new Lazy<Setting>(() => new Setting());
        public static Setting Instance { get { return lazy.Value; } }

        private Setting()
        {
        }

        /// <summary>
        /// Rebuilds the settings INI from the database rows of the device named in
        /// MainWindow.DeviceName. Any exception ends the load with the file as it was, and is
        /// written to the system error log.
        /// </summary>
        public void LoadFromDatabase()
        {
            try
            {
                using (var db = new DB_VELVALINEntities())
                {
                    // Device variables
                    Type classType = typeof(TB_DEVICE);
                    var device =
                        db.TB_DEVICE
                        .FirstOrDefault(d => d.sDevice ==
                        MainWindow.DeviceName);

                    IniParser.FileIniDataParser Parser = new IniParser.FileIniDataParser();
                    IniParser.Model.IniData Data = new IniParser.Model.IniData();

                    // Copies each TB_DEVICE property into AYARLAR under its own name, so a new
                    // column appears without code changes. Description and names containing tb_
                    // are skipped.
                    foreach (PropertyInfo propertyInfo in classType.GetProperties())
                    {
                        if (propertyInfo.Name.ToLower().Equals("description"))
                        { continue; }

                        if (propertyInfo.Name.ToLower().Contains("tb_"))
                        { continue; }

                        // TB_DEVICE has sDevice, so this also rewrites the key that MainWindow
                        // checks at start-up. A NULL column is written as an empty value.
                        Data["AYARLAR"][propertyInfo.Name] = propertyInfo.GetValue(device)?.ToString() ?? string.Empty;
                    }

                    // Only the first group match is used, so a device with several groups gets one
                    // sGroup; a device with no group gets an empty one.
                    var groupMatch =
                        db.TB_DEVICE_GROUP_MATCH
                        .FirstOrDefault(g => g.iDeviceID == device.iID);

                    var group = groupMatch == null ? null :
                        db.TB_GROUP
                        .FirstOrDefault(g => g.iID == groupMatch.iGroupID);
                    Data["AYARLAR"]["sGroup"] = group?.sGroup ?? string.Empty;

                    var deviceLanguages =
                        db.TB_DEVICE_LANGUAGES
                        .Where(l => l.iDeviceID == device.iID);
                    // Each enabled language or country is stored as its code mapped to "1".
                    foreach (var language in deviceLanguages)
                        Data["DİL"][language.LanguageCode] = "1";

                    var biometricCountries =
                        db.TB_BIOMETRIC_COUNTRIES
                        .Where(b => b.iDeviceID == device.iID);
                    foreach (var country in biometricCountries)
                        Data["ÜLKE"][country.Country] = "1";

                    // biometricCountries is a query, so each foreach runs it again. Keys 4, 8 and
                    // 12 hold Paper1, Paper2 and Paper3 prices in each country's own section.
                    foreach (var country in biometricCountries)
                        Data[country.Country]["4"] = country.Paper1Price.ToString();

                    foreach (var country in biometricCountries)
                        Data[country.Country]["8"] = country.Paper2Price.ToString();

                    foreach (var country in biometricCountries)
                        Data[country.Country]["12"] = country.Paper3Price.ToString();

                    var biometricDocuments =
                        db.TB_BIOMETRIC_DOCUMENTS
                        .Where(d => d.iDeviceID == device.iID);
                    foreach (var document in biometricDocuments)
                        Data["BELGE"][document.Document] = "1";

                    // Rows with Id 0 are left out.
                    var codes = db.TB_COUNTRIES.Where(d => d.Id != 0);
                    foreach (var code in codes)
                    {
                        // For country A, the keys are A_Kimlik, A_Pasaport, A_Vize and
                        // A_Vesikalık.
                        Data["DEKUPE"][code.Country + "_" + "Kimlik"] = code.IdentyCode;
                        Data["DEKUPE"][code.Country + "_" + "Pasaport"] = code.PassportCode;
                        Data["DEKUPE"][code.Country + "_" + "Vize"] = code.VisaCode;
                        Data["DEKUPE"][code.Country + "_" + "Vesikalık"] = code.VesCode;
                    }

                    // All sections are written in this single call at the end; it replaces the
                    // whole file, so a failure above leaves the file as it was.
                    Parser.WriteFile(Paths.SettingsIniPath, Data);
                }
            }
            catch (Exception ex)
            {
                File.AppendAllText(Path.Combine(Paths.LogSystemErrorFolder, DateTime.Now.ToString("yyyy-MM-dd") + ".txt"),
                    "LoadFromDatabase:" + ex.Message + ";" + DateTimeOffset.UtcNow.ToUnixTimeSeconds() + Environment.NewLine);
            }
        }
    }
}
