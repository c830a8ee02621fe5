using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using Sunshine_v5.Popups;
using Sunshine_v5.Utilities;
using System.Windows;
using System.Windows.Controls;

namespace Sunshine_v5.Pages.Horizontal
{
    public partial class PrintPage : Page
    {
        public PrintPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// PrinterManager composes and prints the layout, then offers the e-mail copy.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            PrinterManager.Instance.PrinterStatusType = PRINT_STATUS_TYPE.PRINTING;
        }

        /// <summary>
        /// DEFAULT stops the print countdown and lets the next print start.
        /// </summary>
        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            PrinterManager.Instance.PrinterStatusType = PRINT_STATUS_TYPE.DEFAULT;
        }

        /// <summary>
        /// The address is typed on the keyboard; MailServices shows its result in the title.
        /// </summary>
        private void Mail_Click(object sender, RoutedEventArgs e)
        {
            Player.Play(SOUND_TYPE.CLICK);
            new KeyboardPopup().ShowDialog();
            BarcodeManager.Instance.BarcodeStatus = BARCODE_STATUS_TYPE.MAIL;
        }
    }
}
