using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using Sunshine_v5.Models;
using Sunshine_v5.Popups;
using Sunshine_v5.Services;
using Sunshine_v5.Statics;
using Sunshine_v5.Utilities;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Sunshine_v5.Pages.Horizontal
{
    public partial class PaperPage : Page
    {
        public PaperPage()
        {
            // Biometric sheets are priced per country (its section holds keys 4, 8 and 12) plus
            // the extra charge of the selected document.
            MenuModel menu = MenuManager.Instance.SelectedMenu;
            if (menu.Type == MenuType.BIOMETRIC)
            {
                string document = DocumentManager.Instance.SelectedDocument.DocumentCode;
                string extra = document == "Kimlik" ? "Bio_AddIdentiyPrice" : document == "Vize" ? "Bio_AddVisaPrice" : document == "Pasaport" ? "Bio_AddPasaportPrice" : null;
                int add = extra == null ? 0 : Convert.ToInt32(Setting.Instance.GetValue(extra, "AYARLAR"));

                foreach (PaperModel paper in menu.Papers)
                    paper.Price = (Convert.ToInt32(Setting.Instance.GetValue(paper.Count, CountryManager.Instance.SelectedCountry.CountryCode)) + add).ToString();
            }

            InitializeComponent();
        }

        /// <summary>
        /// Starts without a paper and without a campaign, as DiscountManager expects.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            PaperManager.Instance.SelectedPaper = null;
            DiscountManager.Instance.DiscountStatusType = DISCOUNT_STATUS_TYPE.DEFAULT;
        }

        private void Paper_Click(object sender, RoutedEventArgs e)
        {
            Player.Play(SOUND_TYPE.CLICK);
            PaperManager.Instance.SelectedPaper = (PaperModel)((FrameworkElement)sender).DataContext;
            NavigationManager.Instance.Next();
        }

        /// <summary>
        /// The campaign code is typed on the keyboard. A valid code is used up at once, since a
        /// free product moves on without a payment.
        /// </summary>
        private void Discount_Click(object sender, RoutedEventArgs e)
        {
            Player.Play(SOUND_TYPE.CLICK);
            new KeyboardPopup().ShowDialog();

            DiscountManager.Instance.DiscountStatusType = DISCOUNT_STATUS_TYPE.CHECKING;
            if (DiscountManager.Instance.DiscountActive) BarcodeService.UpdateCampain(BarcodeManager.Instance.Code);
        }
    }
}
