/*
 * Controls campaign discounts for the selected menu through the write-only DiscountStatusType,
 * whose setter runs the work for each state. DEFAULT clears any discount and shows the discount
 * button only when the campaign setting for the selected menu type in AYARLAR is "1". CHECKING
 * asks BarcodeService about the scanned BarcodeManager code. A factor of exactly 1 skips payment:
 * it selects the first paper and jumps to that menu's next page. Any other factor writes a
 * discounted price onto each paper and moves to SHOW_PRICE. SHOW_PRICE colours the price red, sets
 * Lined and shows the discount block.
 */
using Sunshine_v5.Enums;
using Sunshine_v5.Services;
using Sunshine_v5.Statics;
using Sunshine_v5.Utilities;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Sunshine_v5.Managers
{
    public sealed class DiscountManager : ViewModelBase
    {
        private static readonly Lazy<DiscountManager> lazy = new Lazy<DiscountManager>(() => new DiscountManager());
        public static DiscountManager Instance => lazy.Value;

        private DiscountManager()
        {
        }

        public bool DiscountActive { get; set; } = false;
        /// <summary>
        /// The property has no getter, so the current state cannot be read back. Every assignment,
        /// even of the same value, reruns its case.
        /// </summary>
        private DISCOUNT_STATUS_TYPE _discountStatusType { get; set; } = DISCOUNT_STATUS_TYPE.DEFAULT;
        public DISCOUNT_STATUS_TYPE DiscountStatusType
        {
            set
            {
                _discountStatusType = value;

                // A fresh brush is built on each assignment. PriceForecolor compares references,
                // so setting it always counts as a change and raises a notification.
                SolidColorBrush brush = new SolidColorBrush();

                switch (_discountStatusType)
                {
                    case DISCOUNT_STATUS_TYPE.DEFAULT:
                        // Resets the factor to 1 and clears DiscountActive. Paper Discount strings
                        // written by an earlier CHECKING are not cleared here.
                        DiscountPercent = 1;
                        DiscountActive = false;

                        DiscountVisibility = Visibility.Hidden;
                        DiscountButtonVisibility = Visibility.Hidden;

                        Lined = false;

                        // The first menu type that matches decides the result; the button stays
                        // hidden unless that type's campaign setting is exactly "1". SelectedMenu
                        // must be non-null.
                        if (MenuManager.Instance.SelectedMenu.Type == MenuType.POLOCARD && Setting.Instance.GetValue("FunnyCampain", "AYARLAR") == "1") DiscountButtonVisibility = Visibility.Visible;
                        else if (MenuManager.Instance.SelectedMenu.Type == MenuType.BIOMETRIC && Setting.Instance.GetValue("BioCampain", "AYARLAR") == "1") DiscountButtonVisibility = Visibility.Visible;
                        else if (MenuManager.Instance.SelectedMenu.Type == MenuType.PHONE && Setting.Instance.GetValue("PhoneCampain", "AYARLAR") == "1") DiscountButtonVisibility = Visibility.Visible;
                        else if (MenuManager.Instance.SelectedMenu.Type == MenuType.FOTOROLL && Setting.Instance.GetValue("FotorollCampain", "AYARLAR") == "1") DiscountButtonVisibility = Visibility.Visible;
                        else if (MenuManager.Instance.SelectedMenu.Type == MenuType.FILMARK && Setting.Instance.GetValue("FilmarkCampain", "AYARLAR") == "1") DiscountButtonVisibility = Visibility.Visible;
                        else if (MenuManager.Instance.SelectedMenu.Type == MenuType.POSTCARD && Setting.Instance.GetValue("PostcardCampain", "AYARLAR") == "1") DiscountButtonVisibility = Visibility.Visible;
                        else if (MenuManager.Instance.SelectedMenu.Type == MenuType.FREEONE && Setting.Instance.GetValue("FreeOneCampain", "AYARLAR") == "1") DiscountButtonVisibility = Visibility.Visible;

                        brush.Color = Colors.White;
                        PriceForecolor = brush;

                        break;

                    case DISCOUNT_STATUS_TYPE.SHOW_PRICE:

                        brush.Color = Colors.Red;
                        PriceForecolor = brush;

                        DiscountVisibility = Visibility.Visible;
                        DiscountButtonVisibility = Visibility.Hidden;

                        Lined = true;

                        break;

                    case DISCOUNT_STATUS_TYPE.CHECKING:

                        // Item1 says whether the code qualifies and Item2 is the factor. When
                        // Item1 is false nothing changes beyond the stored state, which stays
                        // CHECKING.
                        System.Tuple<bool, double> check = BarcodeService.CheckCampain(BarcodeManager.Instance.Code);

                        if (check.Item1)
                        {
                            DiscountActive = true;

                            // Every menu sharing the selected menu's type is updated, not just
                            // SelectedMenu itself.
                            foreach (var item in MenuManager.Instance.Menus)
                            {
                                if (item.Type == MenuManager.Instance.SelectedMenu.Type)
                                {
                                    foreach (var p in item.Papers)
                                    {
                                        // A factor of 1 would make each price zero (Price − Price
                                        // × 1), so it is treated as a free pass. The check sits
                                        // inside the paper loop, so it is reached only when a
                                        // matching menu has at least one paper. First throws if
                                        // SelectedMenu has no papers.
                                        if (check.Item2 == 1)
                                        {
                                            PaperManager.Instance.SelectedPaper = MenuManager.Instance.SelectedMenu.Papers.First();

                                            switch (MenuManager.Instance.SelectedMenu.Type)
                                            {
                                                case MenuType.POLOCARD:
                                                    NavigationManager.Instance.Next(MENU_TYPE.CAMERA);
                                                    break;

                                                case MenuType.BIOMETRIC:
                                                    NavigationManager.Instance.Next(MENU_TYPE.RULES);
                                                    break;

                                                case MenuType.PHONE:
                                                    NavigationManager.Instance.Next(MENU_TYPE.QR);
                                                    break;

                                                case MenuType.FOTOROLL:
                                                    NavigationManager.Instance.Next(MENU_TYPE.CAMERA);
                                                    break;

                                                case MenuType.FILMARK:
                                                    NavigationManager.Instance.Next(MENU_TYPE.CAMERA);
                                                    break;

                                                case MenuType.POSTCARD:
                                                    NavigationManager.Instance.Next(MENU_TYPE.CAMERA);
                                                    break;
                                                case MenuType.FREEONE:
                                                    NavigationManager.Instance.Next(MENU_TYPE.CAMERA);
                                                    break;
                                            }

                                            // Leaves the setter, so SHOW_PRICE is never entered
                                            // and no Discount strings are written for a free pass.
                                            return;
                                        }

                                        DiscountPercent = check.Item2;

                                        p.Discount = (Convert.ToDouble(p.Price) - (Convert.ToDouble(p.Price) * DiscountPercent)).ToString();
                                    }
                                }
                            }

                            // Runs only after every matching paper has a discounted price, and
                            // re-enters the setter to switch the display.
                            DiscountStatusType = DISCOUNT_STATUS_TYPE.SHOW_PRICE;
                        }

                        break;
                }
            }
        }

        private bool _lined;
        public bool Lined { get => _lined; set { if (value == _lined) return; _lined = value; OnPropertyChanged(); } }

        private double _discountPercent;
        /// <summary>
        /// Unlike the other properties here, it raises no change notification.
        /// </summary>
        public double DiscountPercent { get => _discountPercent; set { if (value == _discountPercent) return; _discountPercent = value; } }

        private Visibility _discountVisibility { get; set; } = Visibility.Hidden;
        public Visibility DiscountVisibility { get => _discountVisibility; set { if (value == _discountVisibility) return; _discountVisibility = value; OnPropertyChanged(); } }

        private Visibility _discountButtonVisibility { get; set; } = Visibility.Hidden;
        public Visibility DiscountButtonVisibility { get => _discountButtonVisibility; set { if (value == _discountButtonVisibility) return; _discountButtonVisibility = value; OnPropertyChanged(); } }

        private SolidColorBrush _priceForecolor { get; set; }
        /// <summary>
        /// Compares brush references, not colours.
        /// </summary>
        public SolidColorBrush PriceForecolor { get => _priceForecolor; set { if (value == _priceForecolor) return; _priceForecolor = value; OnPropertyChanged(); } }
    }

}
