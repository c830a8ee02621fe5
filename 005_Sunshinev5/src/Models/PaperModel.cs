namespace Sunshine_v5.Models
{
    /// <summary>
    /// One paper option of a menu. Count is the number of prints as text (int.Parse at print
    /// time). Discount holds the campaign price and is set while the papers are shown, so it
    /// notifies.
    /// </summary>
    public class PaperModel : ViewModelBase
    {
        public string Count { get; set; }
        public string Price { get; set; }
        public string Image { get; set; }

        private string _discount = string.Empty;
        public string Discount { get { return _discount; } set { if (value == _discount) return; _discount = value; OnPropertyChanged(); } }
    }
}
