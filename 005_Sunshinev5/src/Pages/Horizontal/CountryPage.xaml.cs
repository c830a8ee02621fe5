using Sunshine_v5.Managers;
using System.Windows;
using System.Windows.Controls;

namespace Sunshine_v5.Pages.Horizontal
{
    public partial class CountryPage : Page
    {
        public CountryPage()
        {
            // A cleared selection lets the same country be chosen again after going back.
            CountryManager.Instance.SelectedCountry = null;
            InitializeComponent();
        }
    }
}
