/*
 * Holds the payment method the customer picked; after the payment screen, NavigationManager reads
 * SelectedPayment.Type to choose the cash, card, gateway or barcode screen.
 */
using Sunshine_v5.Models.Payments;
using System;

namespace Sunshine_v5.Managers
{
    public sealed class PaymentManager : ViewModelBase
    {
        private static readonly Lazy<PaymentManager> lazy = new Lazy<PaymentManager>(() => new PaymentManager());
        public static PaymentManager Instance => lazy.Value;

        private PaymentManager()
        {
        }

        private PaymentModel _selectedPayment;
        public PaymentModel SelectedPayment { get => _selectedPayment; set { if (value == _selectedPayment) return; _selectedPayment = value; OnPropertyChanged(); } }
    }
}
