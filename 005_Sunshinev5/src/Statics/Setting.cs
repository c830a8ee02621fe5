using IniParser;
using IniParser.Model;
using Sunshine_v5.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Sunshine_v5.Statics
{
    /// <summary>
    /// Reads settings.ini, the file Start fills from the database (AYARLAR, DİL, ÜLKE, BELGE,
    /// DEKUPE and one section per biometric country). The file is read on every call, so a
    /// rewrite by Start is seen at once.
    /// </summary>
    public sealed class Setting
    {
        private static readonly Lazy<Setting> lazy = new Lazy<Setting>(() => new Setting());
        public static Setting Instance { get { return lazy.Value; } }

        private Setting()
        {
        }

        private IniData Read()
        {
            return new FileIniDataParser().ReadFile(Const.Paths.SettingsIniPath, Encoding.UTF8);
        }

        /// <summary>
        /// Returns null when the section or the key is missing.
        /// </summary>
        public string GetValue(string key, string section)
        {
            return Read()[section]?[key];
        }

        /// <summary>
        /// Every key of the section in file order; an empty list when the section is missing.
        /// </summary>
        public List<KeyValue> GetValues(string section)
        {
            KeyDataCollection keys = Read()[section];
            if (keys == null) return new List<KeyValue>();

            return keys.Select(k => new KeyValue(k.KeyName, k.Value)).ToList();
        }
    }
}
