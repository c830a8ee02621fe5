using Sunshine_v5.Models;
using System;

namespace Sunshine_v5.Managers
{
    public sealed class PaperManager : ViewModelBase
    {
        private static readonly Lazy<PaperManager> lazy = new Lazy<PaperManager>(() => new PaperManager());
        public static PaperManager Instance => lazy.Value;

        private PaperManager()
        {
        }

        private PaperModel _selectedPaper;
        /// <summary>
        /// Selecting a paper sets the price every payment takes. With a campaign the fraction
        /// DiscountManager holds comes off (1 when the campaign makes it free).
        /// </summary>
        public PaperModel SelectedPaper
        {
            get => _selectedPaper;
            set
            {
                if (value == _selectedPaper) return;
                _selectedPaper = value;
                if (_selectedPaper != null)
                {
                    double price = Convert.ToDouble(_selectedPaper.Price);
                    if (DiscountManager.Instance.DiscountActive) price -= price * DiscountManager.Instance.DiscountPercent;
                    ValidatorManager.Instance.Price = (int)price;
                }
                OnPropertyChanged();
            }
        }
    }
}
