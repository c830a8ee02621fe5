/*
 * The operator screen. On load it resets the settings status and asks for the code at once. Its
 * buttons do no work here: each one only sets a status value on SettingManager or
 * CreditCardManager.
 */
using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using Sunshine_v5.Popups;
using System.Windows;
using System.Windows.Controls;

namespace Sunshine_v5.Pages.Horizontal
{
    public partial class SettingPage : Page
    {
        public SettingPage()
        {
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // DEFAULT is set first, so a status left from an earlier visit does not carry into
            // this one.
            SettingManager.Instance.SettingStatusType = SETTING_STATUS_TYPE.DEFAULT;
            Code_Click(sender, e);
        }

        /// <summary>
        /// The code is typed on the keyboard; a wrong one goes back to the menu.
        /// </summary>
        private void Code_Click(object sender, RoutedEventArgs e)
        {
            new KeyboardPopup().ShowDialog();
            // The status is set only after the keyboard dialog has closed, since ShowDialog blocks
            // until then, so the code has been typed before BarcodeManager is told to check it.
            BarcodeManager.Instance.BarcodeStatus = BARCODE_STATUS_TYPE.SETTING;
        }

        private void Restart_Click(object sender, RoutedEventArgs e)
        {
            SettingManager.Instance.SettingStatusType = SETTING_STATUS_TYPE.RESTART;
        }

        private void Quit_Click(object sender, RoutedEventArgs e)
        {
            SettingManager.Instance.SettingStatusType = SETTING_STATUS_TYPE.QUIT;
        }

        private void Home_Click(object sender, RoutedEventArgs e)
        {
            SettingManager.Instance.SettingStatusType = SETTING_STATUS_TYPE.HOME;
        }

        private void EndOfDay_Click(object sender, RoutedEventArgs e)
        {
            // End of day is sent to the card manager, not to SettingManager.
            CreditCardManager.Instance.CardStatusType = CREDIT_CARD_STATUS_TYPE.END_OF_DAY;
        }
    }
}
