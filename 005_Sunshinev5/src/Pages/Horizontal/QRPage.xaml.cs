using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using System.Windows;
using System.Windows.Controls;

namespace Sunshine_v5.Pages.Horizontal
{
    public partial class QRPage : Page
    {
        public QRPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// QRManager polls for the photo sent from the phone and moves on when it arrives.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            QRManager.Instance.QrStatusType = QR_STATUS_TYPE.WAIT;
        }

        /// <summary>
        /// Ends the poll and removes the uploaded photo from the server.
        /// </summary>
        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            QRManager.Instance.QrStatusType = QR_STATUS_TYPE.DEFAULT;
        }
    }
}
