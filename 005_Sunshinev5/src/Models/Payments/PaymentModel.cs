using Sunshine_v5.Enums;

namespace Sunshine_v5.Models.Payments
{
    /// <summary>
    /// One payment option of a menu. Title is switched between Turkish and English in place, so it
    /// notifies.
    /// </summary>
    public class PaymentModel : ViewModelBase
    {
        private string _title = string.Empty;
        public string Title { get { return _title; } set { if (value == _title) return; _title = value; OnPropertyChanged(); } }

        public PAYMENT_TYPE Type { get; set; }
        public string Image { get; set; }
    }
}
