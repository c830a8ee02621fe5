using Sunshine_v5.Enums;
using Sunshine_v5.Models.Payments;
using System.Collections.ObjectModel;

namespace Sunshine_v5.Models
{
    /// <summary>
    /// One product on the main menu. Title is rewritten in place when the language changes, so it
    /// notifies.
    /// </summary>
    public class MenuModel : ViewModelBase
    {
        public int Id { get; set; }
        public MenuType Type { get; set; }

        private string _title = string.Empty;
        public string Title { get { return _title; } set { if (value == _title) return; _title = value; OnPropertyChanged(); } }

        public string Image { get; set; }
        public bool Email { get; set; }
        public ObservableCollection<PaymentModel> Payments { get; set; } = new ObservableCollection<PaymentModel>();
        public ObservableCollection<PaperModel> Papers { get; set; } = new ObservableCollection<PaperModel>();
    }
}
