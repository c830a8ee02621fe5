/*
 * Drives a card payment terminal through a small state machine held in CardStatusType. Each
 * assignment to that property runs the side effects of the new state, so both callers and the
 * terminal's event handlers move the flow forward just by writing it. The singleton's constructor
 * enters LOAD, which wires up the terminal events and connects. WAIT_PAYMENT starts a payment for
 * the ValidatorManager price, and PaymentHandler logs the outcome and switches to SUCCESS or
 * FAILD. Those two states show an image and, after three seconds, move NavigationManager forward
 * or back. Connected and Disconnected only swap the status indicator image in Card.
 */
using Sunshine_v5.Enums;
using Sunshine_v5.Models;
using Sunshine_v5.Statics;
using Sunshine_v5.Utilities;
using Sunshine_v5.Utilities.Hugin;
using Sunshine_v5.Utilities.Hugin.Models;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Sunshine_v5.Managers
{
    public sealed class CreditCardManager : ViewModelBase
    {
        /// <summary>
        /// Lazy singleton with a private constructor, so the first read of Instance is what
        /// subscribes to and connects the terminal.
        /// </summary>
        private static readonly Lazy<CreditCardManager> lazy = new Lazy<CreditCardManager>(() => new CreditCardManager());
        public static CreditCardManager Instance => lazy.Value;

        private CreditCardManager()
        {
            // The T300 property initializer runs before this constructor body, so the terminal
            // object already exists when LOAD subscribes and connects.
            CardStatusType = CREDIT_CARD_STATUS_TYPE.LOAD;
        }

        private string _image = string.Empty;
        public string Image { get => _image; set { if (value == _image) return; _image = value; OnPropertyChanged(); } }

        private string _card = string.Empty;
        public string Card { get => _card; set { if (value == _card) return; _card = value; OnPropertyChanged(); } }

        private Visibility _infoVisibility = Visibility.Visible;
        public Visibility InfoVisibility { get => _infoVisibility; set { if (value == _infoVisibility) return; _infoVisibility = value; OnPropertyChanged(); } }

        /// <summary>
        /// The public setter has no equality check, so assigning the current state again reruns
        /// that state's case in full.
        /// </summary>
        private CREDIT_CARD_STATUS_TYPE _cardStatusType { get; set; }
        public CREDIT_CARD_STATUS_TYPE CardStatusType
        {
            get { return _cardStatusType; }
            set
            {
                _cardStatusType = value;

                switch (_cardStatusType)
                {
                    case CREDIT_CARD_STATUS_TYPE.LOAD:

                        // The handlers are subscribed before Connect is called, so any event
                        // raised during the connect call reaches them.
                        T300.Connected += Connected;
                        T300.Disconnected += Disconnected;
                        T300.PaymentHandler += PaymentHandler;
                        T300.ExceptionHandler += ExceptionHandler;

                        T300.Connect("12346");

                        InfoVisibility = Visibility.Visible;

                        break;
                    case CREDIT_CARD_STATUS_TYPE.DISCONNECTED:

                        // Disconnect runs on a thread-pool task so the setter returns without
                        // waiting for the terminal.
                        Task.Run(() =>
                        {
                            T300.Disconnect();
                        });

                        break;
                    case CREDIT_CARD_STATUS_TYPE.WAIT_PAYMENT:

                        // Without a connection the error is logged with Telegram set, and the
                        // calling thread blocks for 3 seconds. The recursive FAILD assignment then
                        // shows the failure image and schedules the return to the previous page.
                        if (!T300.IsConnected)
                        {
                            LogHelper.Instance.Add(new LogModel
                            {
                                Type = LOG_TYPE.CREDIT_CARD_ERROR,
                                Message = $"T300 Not connected",
                                Telegram = true
                            });

                            Thread.Sleep(3000);

                            CardStatusType = CREDIT_CARD_STATUS_TYPE.FAILD;
                            break;
                        }

                        Image = Const.Paths.CreditCardWait;
                        InfoVisibility = Visibility.Visible;

                        // The payment call runs in the background; its result comes back later
                        // through PaymentHandler, which sets the next state.
                        Task.Run(() =>
                        {
                            T300.Payment((ValidatorManager.Instance.Price).ToString());
                        });
                        break;
                    case CREDIT_CARD_STATUS_TYPE.SUCCESS:

                        Image = Const.Paths.CreditCardSuccess;
                        
                        InfoVisibility = Visibility.Hidden;

                        // Sleeping on a background thread keeps the success image on screen for
                        // about 3 seconds without blocking the caller before navigating on.
                        Task.Run(() =>
                        {
                            Thread.Sleep(3000);
                            NavigationManager.Instance.Next();
                        });

                        break;
                    case CREDIT_CARD_STATUS_TYPE.FAILD:

                        Image = Const.Paths.CreditCardFaild;

                        Task.Run(() =>
                        {
                            Thread.Sleep(3000);

                            // The page is left only if the credit card page is still current, so a
                            // user who has already navigated away is not moved back again.
                            if (NavigationManager.Instance.CurrentPage == MENU_TYPE.CREDIT_CARD)
                                NavigationManager.Instance.Previous();
                        });

                        break;
                    case CREDIT_CARD_STATUS_TYPE.ABORT:

                        Task.Run(() =>
                        {
                            T300.Cancel();
                        });

                        break;

                    case CREDIT_CARD_STATUS_TYPE.END_OF_DAY:

                        // Unlike payment, EndOfDay is called on the setter's own thread; when the
                        // terminal is disconnected the flow falls to FAILD instead.
                        if(!T300.IsConnected)
                        {
                            CardStatusType = CREDIT_CARD_STATUS_TYPE.FAILD;
                            break;
                        }

                        T300.EndOfDay();

                        break;
                }
            }
        }

        private T300 T300 { get; set; } = new T300();
        public bool EndOfDayComplated { get; set; } = false;

        /// <summary>
        /// Raised by the terminal's payment event. The log line is semicolon-separated: price,
        /// currency and selected menu id, then the card and transaction fields. Success and failure
        /// use the same layout and differ only in log type. SelectedMenu must be non-null here.
        /// </summary>
        public void PaymentHandler(object sender, PaymentModel e)
        {
            if (e.IsSuccess)
            {
                LogHelper.Instance.Add(new LogModel
                {
                    Type = LOG_TYPE.CREDIT_CARD_ACCOUNTING,
                    Message = $"{ValidatorManager.Instance.Price};{ValidatorManager.Instance.Currency};{MenuManager.Instance.SelectedMenu.Id};{e.Card};{e.TerminalId};{e.BatchNo};{e.StanNo};{e.AuthorizationCode};{e.Date};{e.Time};{e.ReferanceNo};{e.MerchantId};{e.AcquirerId};{e.PaymentType}"
                });

                // Biometric purchases also log the selected country code as a separate usage
                // record.
                if (MenuManager.Instance.SelectedMenu.Type == MenuType.BIOMETRIC)
                {
                    LogHelper.Instance.Add(new LogModel
                    {
                        Type = LOG_TYPE.BIOMETRIC_USAGE,
                        Message = CountryManager.Instance.SelectedCountry.CountryCode
                    });
                }

                CardStatusType = CREDIT_CARD_STATUS_TYPE.SUCCESS;
            }
            else
            {
                LogHelper.Instance.Add(new LogModel
                {
                    Type = LOG_TYPE.CREDIT_CARD_ERROR,
                    Message = $"{ValidatorManager.Instance.Price};{ValidatorManager.Instance.Currency};{MenuManager.Instance.SelectedMenu.Id};{e.Card};{e.TerminalId};{e.BatchNo};{e.StanNo};{e.AuthorizationCode};{e.Date};{e.Time};{e.ReferanceNo};{e.MerchantId};{e.AcquirerId};{e.PaymentType}"
                });

                CardStatusType = CREDIT_CARD_STATUS_TYPE.FAILD;
            }
        }

        /// <summary>
        /// Only logs the exception text; the card state is left unchanged, so the screen stays
        /// where it is.
        /// </summary>
        public void ExceptionHandler(object sender, ExceptionModel e)
        {
            LogHelper.Instance.Add(new LogModel
            {
                Type = LOG_TYPE.CREDIT_CARD_ERROR,
                Message = e.Exception
            });
        }

        /// <summary>
        /// Swaps the connection indicator image; Disconnected sets the red one.
        /// </summary>
        private void Connected(object sender, EventArgs e)
        {
            Card = Const.Paths.GreenCard;
        }

        private void Disconnected(object sender, EventArgs e)
        {
            Card = Const.Paths.RedCard;
        }
    }
}
