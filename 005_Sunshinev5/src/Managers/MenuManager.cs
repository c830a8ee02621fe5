using Const;
using Sunshine_v5.Enums;
using Sunshine_v5.Models;
using Sunshine_v5.Models.Payments;
using Sunshine_v5.Statics;
using System;
using System.Collections.ObjectModel;

namespace Sunshine_v5.Managers
{
    /// <summary>
    /// Builds one menu per product switched on in the device settings (the TB_DEVICE columns in
    /// AYARLAR), with its three paper tiers and the payments switched on for it. Titles are set
    /// by LanguageManager when a language is selected.
    /// </summary>
    public sealed class MenuManager : ViewModelBase
    {
        private static readonly Lazy<MenuManager> lazy = new Lazy<MenuManager>(() => new MenuManager());
        public static MenuManager Instance => lazy.Value;

        public ObservableCollection<MenuModel> Menus { get; } = new ObservableCollection<MenuModel>();

        private MenuManager()
        {
            // The "Fotomatik" theme has its own menu images, and "Vize" its own biometric one.
            string theme = Get("Theme");
            bool fotomatik = theme == "Fotomatik";

            Add(MenuType.POLOCARD, "Funny", "Funny_", fotomatik ? Paths.FotomatikFunnyMenuImagePath : Paths.VelvalinPolocardMenuImagePath, Paths.Funny1PaperImagePath, Paths.Funny2PaperImagePath, Paths.Funny3PaperImagePath);
            Add(MenuType.BIOMETRIC, "Biometric", "Bio_", theme == "Vize" ? Paths.VisaBiometricMenuImagePath : fotomatik ? Paths.FotomatikBiometricMenuImagePath : Paths.VelvalinBiometricMenuImagePath, Paths.Biometric1PaperImagePath, Paths.Biometric2PaperImagePath, Paths.Biometric3PaperImagePath);
            Add(MenuType.PHONE, "Phone", "Phone_", fotomatik ? Paths.FotomatikPhoneMenuImagePath : Paths.VelvalinPhoneMenuImagePath, Paths.Phone1PaperImagePath, Paths.Phone2PaperImagePath, Paths.Phone3PaperImagePath);
            Add(MenuType.FOTOROLL, "Fotoroll", "Fotoroll_", fotomatik ? Paths.FotomatikFotorollMenuImagePath : Paths.VelvalinFotorollMenuImagePath, Paths.Fotoroll1PaperImagePath, Paths.Fotoroll2PaperImagePath, Paths.Fotoroll3PaperImagePath);
            Add(MenuType.FILMARK, "Filmark", "Filmark_", fotomatik ? Paths.FotomatikFilmarkMenuImagePath : Paths.VelvalinFilmarkMenuImagePath, Paths.Filmark1PaperImagePath, Paths.Filmark2PaperImagePath, Paths.Filmark3PaperImagePath);
            Add(MenuType.POSTCARD, "Postcard", "Postcard_", fotomatik ? Paths.FotomatikPostcardMenuImagePath : Paths.VelvalinPostcardMenuImagePath, Paths.Postcard1PaperImagePath, Paths.Postcard2PaperImagePath, Paths.Postcard3PaperImagePath);
            Add(MenuType.FREEONE, "FreeOne", "FreeOne_", fotomatik ? Paths.FotomatikFreeOneMenuImagePath : Paths.VelvalinFreeOneMenuImagePath, null, null, null);
        }

        private static string Get(string key) => Setting.Instance.GetValue(key, "AYARLAR");

        /// <summary>
        /// The menu Id is the MenuType value, the number the logs and stored procedures carry.
        /// Payment titles start in Turkish; LanguageManager translates them in place.
        /// </summary>
        private void Add(MenuType type, string product, string prefix, string image, params string[] paperImages)
        {
            if (Get(product) != "1") return;

            MenuModel menu = new MenuModel { Id = (int)type, Type = type, Image = image, Email = Get(prefix + "Mail") == "1" };

            // A biometric sheet holds 4, 8 or 12 photos (PrinterManager prints Count / 4 sheets);
            // the other products print 1, 2 or 3 copies.
            for (int i = 1; i <= 3; i++)
                menu.Papers.Add(new PaperModel { Count = (type == MenuType.BIOMETRIC ? i * 4 : i).ToString(), Price = Get(prefix + i + "PaperPrice"), Image = paperImages[i - 1] });

            if (Get(prefix + "Cash") == "1") menu.Payments.Add(new PaymentModel { Title = "NAKİT", Image = Paths.CashImagePath, Type = PAYMENT_TYPE.CASH });
            if (Get(prefix + "Barcode") == "1") menu.Payments.Add(new PaymentModel { Title = "BARKOD", Image = Paths.BarodeImagePath, Type = PAYMENT_TYPE.BARCODE });
            if (Get(prefix + "CreditCard") == "1") menu.Payments.Add(new PaymentModel { Title = "KREDİ KARTI", Image = Paths.CreditCardImagePath, Type = PAYMENT_TYPE.CREDIT_CARD });
            if (Get(prefix + "Gateway") == "1") menu.Payments.Add(new PaymentModel { Title = "GATEWAY", Image = Paths.GatewayImagePath, Type = PAYMENT_TYPE.GATEWAY });
            if (Get(prefix + "Freepass") == "1") menu.Payments.Add(new PaymentModel { Title = "ÜCRETSİZ GEÇİŞ", Image = Paths.FreepassImagePath, Type = PAYMENT_TYPE.FREEPASS });

            Menus.Add(menu);
        }

        private MenuModel _selectedMenu;
        public MenuModel SelectedMenu { get => _selectedMenu; set { if (value == _selectedMenu) return; _selectedMenu = value; OnPropertyChanged(); } }
    }
}
