/*
 * Turns the note validator on when the cash screen appears, and on leaving switches it off only if
 * it is still on.
 */
using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using Sunshine_v5.Utilities;
using System.Windows;
using System.Windows.Controls;

namespace Sunshine_v5.Pages.Horizontal
{
    public partial class CashPage : Page
    {
        public CashPage()
        {
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Player.Play(SOUND_TYPE.CASH);
            ValidatorManager.Instance.ValidatorStatusType = VALIDATOR_STATUS_TYPE.ON;
        }

        /// <summary>
        /// Leaving before the price is reached stops taking notes.
        /// </summary>
        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            // Checking for ON first keeps any other status that ValidatorManager set while the
            // page was shown from being replaced by OFF.
            if (ValidatorManager.Instance.ValidatorStatusType == VALIDATOR_STATUS_TYPE.ON)
                ValidatorManager.Instance.ValidatorStatusType = VALIDATOR_STATUS_TYPE.OFF;
        }
    }
}
