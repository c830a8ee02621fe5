/*
 * Puts the card terminal into waiting for payment when the screen appears, and aborts the payment
 * on leaving only if it is still waiting.
 */
using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using System.Windows;
using System.Windows.Controls;

namespace Sunshine_v5.Pages.Horizontal
{
    public partial class CreditCardPage : Page
    {
        public CreditCardPage()
        {
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            CreditCardManager.Instance.CardStatusType = CREDIT_CARD_STATUS_TYPE.WAIT_PAYMENT;
        }

        /// <summary>
        /// Leaving while the terminal still waits cancels the payment there.
        /// </summary>
        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            // Testing WAIT_PAYMENT first keeps any other status that CreditCardManager set
            // meanwhile from being replaced by ABORT.
            if (CreditCardManager.Instance.CardStatusType == CREDIT_CARD_STATUS_TYPE.WAIT_PAYMENT)
                CreditCardManager.Instance.CardStatusType = CREDIT_CARD_STATUS_TYPE.ABORT;
        }
    }
}
