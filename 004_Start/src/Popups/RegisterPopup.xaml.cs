/*
 * Saves the typed device name as key sDevice in section AYARLAR of the settings INI file, then
 * closes; an empty name writes nothing and keeps the dialog open.
 */
using IniParser;
using IniParser.Model;
using System.Windows;
using System.Windows.Controls;

using Const;

namespace Start.Popups
{
    public partial class RegisterPopup : Window
    {
        public RegisterPopup()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(DeviceName.Text))
            {
                FileIniDataParser parser = new FileIniDataParser();
                // Data starts empty, not read from disk, so the written file holds only this key.
                IniData data = new IniData();
                data["AYARLAR"]["sDevice"] = DeviceName.Text;
                parser.WriteFile(Paths.SettingsIniPath, data);
                Close();
            }
        }
    }
}
