using Sunshine_v5.Enums;
using Sunshine_v5.Popups;
using Sunshine_v5.Statics;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;

namespace Sunshine_v5.Managers
{
    /// <summary>
    /// Holds the screen on show and the screens passed to reach it, and runs the inactivity
    /// countdown. Callers on worker threads are handed to the UI thread.
    /// </summary>
    public sealed class NavigationManager : ViewModelBase
    {
        private static readonly Lazy<NavigationManager> lazy = new Lazy<NavigationManager>(() => new NavigationManager());
        public static NavigationManager Instance => lazy.Value;

        private readonly Stack<MENU_TYPE> History = new Stack<MENU_TYPE>();
        private readonly DispatcherTimer Timer;

        private NavigationManager()
        {
            // "Fotomatik" devices print their own logo; every other theme prints the default one.
            Logo = Setting.Instance.GetValue("Theme", "AYARLAR") == "Fotomatik" ? Const.Paths.FotomatikLogo : Const.Paths.VelvalinLogo;
            TimerMaximum = Convert.ToInt32(Setting.Instance.GetValue("WaitingTime", "AYARLAR"));
            TimerValue = TimerMaximum;

            Timer = new DispatcherTimer(DispatcherPriority.Normal, Application.Current.Dispatcher);
            Timer.Tick += Timer_Tick;
            Timer.Interval = new TimeSpan(0, 0, 1);
            Timer.Start();
        }

        public string Logo { get; }

        private MENU_TYPE _currentPage = MENU_TYPE.MENU;
        public MENU_TYPE CurrentPage => _currentPage;

        private bool _timerActive;
        public bool TimerActive { get => _timerActive; set { if (value == _timerActive) return; _timerActive = value; OnPropertyChanged(); } }

        private int _timerValue;
        public int TimerValue { get => _timerValue; set { if (value == _timerValue) return; _timerValue = value; OnPropertyChanged(); } }

        private int _timerMaximum;
        public int TimerMaximum { get => _timerMaximum; set { if (value == _timerMaximum) return; _timerMaximum = value; OnPropertyChanged(); } }

        /// <summary>
        /// The menu screen never times out. At zero the print screen goes home, since the print
        /// is out; any other screen asks the customer through ContinuePopup (PhonePrintInfoPopup
        /// while waiting for the phone's photo), which sends them home when nobody answers.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            if (!TimerActive || CurrentPage == MENU_TYPE.MENU) return;

            if (TimerValue > 0) TimerValue--;
            if (TimerValue > 0) return;

            TimerActive = false;
            if (CurrentPage == MENU_TYPE.PRINT) Home();
            else if (CurrentPage == MENU_TYPE.QR) new PhonePrintInfoPopup().Show();
            else new ContinuePopup().Show();
        }

        /// <summary>
        /// The screen that follows the current one for the selected menu and payment.
        /// </summary>
        private MENU_TYPE Following()
        {
            MenuType menu = MenuManager.Instance.SelectedMenu.Type;

            switch (CurrentPage)
            {
                case MENU_TYPE.MENU:
                    return menu == MenuType.BIOMETRIC ? MENU_TYPE.COUNTRY : MENU_TYPE.PAPER;
                case MENU_TYPE.COUNTRY:
                    return MENU_TYPE.DOCUMENT;
                case MENU_TYPE.DOCUMENT:
                    return MENU_TYPE.PAPER;
                case MENU_TYPE.PAPER:
                    return MENU_TYPE.PAYMENT;
                case MENU_TYPE.PAYMENT:
                    switch (PaymentManager.Instance.SelectedPayment.Type)
                    {
                        case PAYMENT_TYPE.CASH: return MENU_TYPE.CASH;
                        case PAYMENT_TYPE.CREDIT_CARD: return MENU_TYPE.CREDIT_CARD;
                        case PAYMENT_TYPE.GATEWAY: return MENU_TYPE.GATEWAY;
                        // The freepass code is entered on the barcode screen.
                        default: return MENU_TYPE.BARCODE;
                    }
                case MENU_TYPE.CASH:
                case MENU_TYPE.BARCODE:
                case MENU_TYPE.GATEWAY:
                case MENU_TYPE.CREDIT_CARD:
                    // Paid: the same places DiscountManager sends a fully discounted product.
                    if (menu == MenuType.BIOMETRIC) return MENU_TYPE.RULES;
                    if (menu == MenuType.PHONE) return MENU_TYPE.QR;
                    return MENU_TYPE.CAMERA;
                case MENU_TYPE.RULES:
                    return MENU_TYPE.CAMERA;
                case MENU_TYPE.CAMERA:
                    // BiometricPreparePopup has already made the biometric print.
                    return menu == MenuType.BIOMETRIC ? MENU_TYPE.PRINT : MENU_TYPE.PREVIEW;
                case MENU_TYPE.QR:
                    return MENU_TYPE.PREVIEW;
                case MENU_TYPE.PREVIEW:
                    return MENU_TYPE.PRINT;
                default:
                    return MENU_TYPE.MENU;
            }
        }

        public void Next()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                MENU_TYPE next = Following();
                // A finished payment is shown before the product's own screens.
                if (CurrentPage == MENU_TYPE.CASH || CurrentPage == MENU_TYPE.BARCODE || CurrentPage == MENU_TYPE.GATEWAY || CurrentPage == MENU_TYPE.CREDIT_CARD)
                    new SuccessPopup().Show();
                Go(next);
            });
        }

        public void Next(MENU_TYPE page)
        {
            Application.Current.Dispatcher.Invoke(() => Go(page));
        }

        /// <summary>
        /// Back to the screen the current one was reached from, or home when there is none.
        /// </summary>
        public void Previous()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                if (History.Count == 0) { Show(MENU_TYPE.MENU); return; }
                Show(History.Pop());
            });
        }

        public void Home()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                History.Clear();
                Show(MENU_TYPE.MENU);
            });
        }

        private void Go(MENU_TYPE page)
        {
            if (page == MENU_TYPE.MENU) History.Clear();
            else History.Push(CurrentPage);
            Show(page);
        }

        /// <summary>
        /// Every screen starts with the full countdown; the menu screen has none.
        /// </summary>
        private void Show(MENU_TYPE page)
        {
            TimerValue = TimerMaximum;
            TimerActive = page != MENU_TYPE.MENU;
            _currentPage = page;
            // Raised even for the same screen, so the window shows it afresh.
            OnPropertyChanged("CurrentPage");
        }
    }
}
