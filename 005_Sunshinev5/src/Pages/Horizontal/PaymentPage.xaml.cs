using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using Sunshine_v5.Popups;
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
            // Other menu types skip the confirmation.
            if(MenuManager.Instance.SelectedMenu.Type == MenuType.FREEONE) {
                FreeOnePopup freeOnePopup = new FreeOnePopup();
                // ShowDialog blocks until the popup closes, so Accepted is read only after the
                // customer answers.
                freeOnePopup.ShowDialog();
                
                if (!freeOnePopup.Accepted) NavigationManager.Instance.Previous();
            }
        }
    }
}
