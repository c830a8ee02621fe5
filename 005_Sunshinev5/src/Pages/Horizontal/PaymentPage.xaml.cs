/*
 * Lets the user pick a payment option: clicking one stores its bound payment model and moves
 * forward, while a free-one menu skips the choice through a modal popup on load.
 */
using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using Sunshine_v5.Models.Payments;
using Sunshine_v5.Popups;
using Sunshine_v5.Utilities;
using System.Windows;
using System.Windows.Controls;

namespace Sunshine_v5.Pages.Horizontal
{
    /// <summary>
    /// Interaction logic for PaymentPage.xaml
    /// </summary>
    public partial class PaymentPage : Page
    {
        public PaymentPage()
        {
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            if(MenuManager.Instance.SelectedMenu.Type == MenuType.FREEONE) {
                FreeOnePopup freeOnePopup = new FreeOnePopup();
                // ShowDialog blocks until the popup closes, so Accepted is read only after the
                // user answers.
                freeOnePopup.ShowDialog();
                
                if (!freeOnePopup.Accepted) NavigationManager.Instance.Previous();
                // The accepted code is the payment (logged as a barcode).
                else NavigationManager.Instance.Next(MENU_TYPE.CAMERA);
            }
        }

        private void Payment_Click(object sender, RoutedEventArgs e)
        {
            Player.Play(SOUND_TYPE.CLICK);
            // The clicked element's DataContext must be a PaymentModel, or the cast throws before
            // navigation.
            PaymentManager.Instance.SelectedPayment = (PaymentModel)((FrameworkElement)sender).DataContext;
            NavigationManager.Instance.Next();
        }
    }
}
