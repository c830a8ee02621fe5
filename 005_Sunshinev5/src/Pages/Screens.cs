using ExeHelper;
using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using Sunshine_v5.Pages.Horizontal;
using Sunshine_v5.Popups;
using Sunshine_v5.Statics;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Sunshine_v5.Pages
{
    /// <summary>
    /// What both main windows share: the start of the kiosk and the screen for each MENU_TYPE.
    /// The vertical window shows the same screens.
    /// </summary>
    public static class Screens
    {
        /// <summary>
        /// Runs before the window's bindings: the default language (the managers' texts come from
        /// it), then the managers that run by themselves, then server.exe and Log.exe with the
        /// device id. A device suspended in the database (AYARLAR Suspend = 1) shows SuspendPopup
        /// over the window once it is up.
        /// </summary>
        public static void Start()
        {
            LanguageManager languages = LanguageManager.Instance;
            languages.SelectedLanguage = languages.Languages.FirstOrDefault(l => l.Name == languages.DefaultLanguage) ?? languages.Languages.FirstOrDefault();

            _ = CreditCardManager.Instance;
            _ = PrinterManager.Instance;
            _ = WifiManager.Instance;

            ExeHelper.ExeHelper.Status(STATUS_TYPE.CHECK_NECESSARY, Setting.Instance.GetValue("iID", "AYARLAR"));

            if (Setting.Instance.GetValue("Suspend", "AYARLAR") == "1")
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() => new SuspendPopup().ShowDialog()));
        }

        /// <summary>
        /// Shows a new screen each time NavigationManager changes CurrentPage, so each screen's
        /// Loaded starts its job afresh and its Unloaded ends it. No back history is kept in the
        /// frame; NavigationManager keeps it.
        /// </summary>
        public static void Host(Frame frame)
        {
            NavigationManager.Instance.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "CurrentPage") frame.Navigate(Create(NavigationManager.Instance.CurrentPage));
            };
            frame.Navigated += (s, e) =>
            {
                while (frame.CanGoBack) frame.RemoveBackEntry();
            };
            frame.Navigate(Create(NavigationManager.Instance.CurrentPage));
        }

        private static Page Create(MENU_TYPE type)
        {
            switch (type)
            {
                case MENU_TYPE.PAPER: return new PaperPage();
                case MENU_TYPE.PAYMENT: return new PaymentPage();
                case MENU_TYPE.COUNTRY: return new CountryPage();
                case MENU_TYPE.DOCUMENT: return new DocumentPage();
                case MENU_TYPE.CASH: return new CashPage();
                // BarcodeManager checks a barcode or a gateway code by the selected payment.
                case MENU_TYPE.BARCODE:
                case MENU_TYPE.GATEWAY: return new BarcodePage();
                case MENU_TYPE.RULES: return new RulesPage();
                case MENU_TYPE.CAMERA: return new CameraPage();
                case MENU_TYPE.PREVIEW: return new PreviewPage();
                case MENU_TYPE.CREDIT_CARD: return new CreditCardPage();
                case MENU_TYPE.PRINT: return new PrintPage();
                case MENU_TYPE.QR: return new QRPage();
                case MENU_TYPE.INVALID: return new InvalidPage();
                case MENU_TYPE.SETTING: return new SettingPage();
                default: return new MenuPage();
            }
        }
    }
}
