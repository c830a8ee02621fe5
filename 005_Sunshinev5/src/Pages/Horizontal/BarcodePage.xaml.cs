/*
 * Takes a scanned barcode by letting the scanner type into a focused text box. Loading the page
 * plays a sound and resets the shared BarcodeManager status. Pressing Return only switches that
 * status to CHECKING, so the check itself runs wherever that status is acted on, not in this page.
 */
using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using Sunshine_v5.Utilities;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Sunshine_v5.Pages.Horizontal
{
    public partial class BarcodePage : Page
    {
        public BarcodePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The scanner types into the focused box and ends with Return.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Player.Play(SOUND_TYPE.BARCODE);
            // Resetting here stops a status left over from an earlier visit from carrying into
            // this one.
            BarcodeManager.Instance.BarcodeStatus = BARCODE_STATUS_TYPE.DEFUALT;
            BarcodeTextbox.Focus();
        }

        private void BarcodeTextbox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return) return;

            e.Handled = true;
            BarcodeManager.Instance.BarcodeStatus = BARCODE_STATUS_TYPE.CHECKING;
        }

        private void BarcodeTextbox_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A disabled WPF control loses keyboard focus, so focus is restored on re-enable or
            // the scanner's next keystrokes would go elsewhere.
            if (BarcodeTextbox.IsEnabled) BarcodeTextbox.Focus();
        }
    }
}
