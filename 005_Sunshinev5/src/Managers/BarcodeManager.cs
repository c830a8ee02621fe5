/*
 * Singleton view model behind the barcode entry page. Assigning BarcodeStatus runs one step of a
 * small state machine that sets Title, PageEnable and Code. The CHECKING step validates Code with
 * BarcodeService or GatewayService, depending on the selected payment type, and moves to the next
 * page on success or to ERROR on failure. The MAIL and SETTING steps reuse the entered Code: MAIL
 * sends it through MailServices, and SETTING compares it with the SettingCode app setting. Every
 * bindable property except BarcodeStatus raises change notification only when its value actually
 * changes.
 */
using Sunshine_v5.Enums;
using Sunshine_v5.Services;
using Sunshine_v5.Utilities;
using System;
using System.Configuration;
using System.Threading.Tasks;

namespace Sunshine_v5.Managers
{
    public sealed class BarcodeManager : ViewModelBase
    {
        private string _title { get; set; } = string.Empty;
        private bool _pageEnable { get; set; } = false;
        private string _code = string.Empty;
        /// <summary>
        /// Starts as DEFUALT, but the DEFUALT branch of the setter does not run here, so Title
        /// stays empty and PageEnable stays false until BarcodeStatus is first assigned.
        /// </summary>
        private BARCODE_STATUS_TYPE _barcodeStatusType { get; set; }= BARCODE_STATUS_TYPE.DEFUALT;

        /// <summary>
        /// Lazy creates the single instance on first access to Instance; the private constructor
        /// keeps other code from making more.
        /// </summary>
        private static readonly Lazy<BarcodeManager> lazy = new Lazy<BarcodeManager>(() => new BarcodeManager());

        public static BarcodeManager Instance
        {
            get
            {
                return lazy.Value;
            }
        }

        private BarcodeManager()
        {
        }

        public string Title
        {
            get { return _title; }
            set
            {
                if (value == _title) return;
                _title = value;
                OnPropertyChanged("Title");
            }
        }

        public bool PageEnable
        {
            get { return _pageEnable; }
            set
            {
                if (value == _pageEnable) return;
                _pageEnable = value;
                OnPropertyChanged("PageEnable");
            }
        }

        public string Code
        {
            get { return _code; }
            set
            {
                if (value == _code) return;
                _code = value;
                OnPropertyChanged("Code");
            }
        }

        /// <summary>
        /// This property can only be set, and it has no equality guard. Assigning the same status
        /// again reruns its branch, so setting CHECKING twice checks the code twice.
        /// </summary>
        public BARCODE_STATUS_TYPE BarcodeStatus
        {
            set { 
                _barcodeStatusType = value;

                switch (_barcodeStatusType)
                {
                    case BARCODE_STATUS_TYPE.DEFUALT:
                        PageEnable = true;
                        Code = "";
                        Title = LanguageManager.Instance.SelectedLanguage.Context.BarcodeInfo;
                        break;
                    case BARCODE_STATUS_TYPE.CHECKING:
                        // The page is disabled while a code is checked. Payment types other than
                        // BARCODE, FREEPASS (the freepass code passes the barcode check) and
                        // GATEWAY leave it disabled.
                        PageEnable = false;
                        Title = LanguageManager.Instance.SelectedLanguage.Context.CheckingBarcode;
                        switch (PaymentManager.Instance.SelectedPayment.Type)
                        {
                            case PAYMENT_TYPE.FREEPASS:
                            case PAYMENT_TYPE.BARCODE:
                                // An empty code goes back to DEFUALT by assigning the property
                                // recursively. The return then leaves the outer setter, because
                                // the recursive call has already set the title and page state.
                                if (string.IsNullOrEmpty(Code))
                                {
                                    BarcodeStatus = BARCODE_STATUS_TYPE.DEFUALT;
                                    return;
                                }
                                // The check runs synchronously on the caller's thread with the
                                // selected menu type, the code, the validator price and false.
                                // Success moves the navigation forward; failure goes to ERROR,
                                // which re-enables the page and clears the code.
                                if (BarcodeService.CheckBarcode(MenuManager.Instance.SelectedMenu.Type , Code, ValidatorManager.Instance.Price ,false)) NavigationManager.Instance.Next();
                                else BarcodeStatus = BARCODE_STATUS_TYPE.ERROR;
                                break;
                            case PAYMENT_TYPE.GATEWAY:
                                if (string.IsNullOrEmpty(Code))
                                {
                                    BarcodeStatus = BARCODE_STATUS_TYPE.DEFUALT;
                                    return;
                                }
                                // The setter returns before the gateway answers, so the page stays
                                // disabled and shows the checking title. Code is read when the
                                // task runs, and navigation or the ERROR transition happens inside
                                // that background task.
                                Task.Run(async () =>
                                {
                                    bool result = await GatewayService.CheckBarcode(Code);
                                    if (result) NavigationManager.Instance.Next();
                                    else BarcodeStatus = BARCODE_STATUS_TYPE.ERROR;
                                });
                                break;
                        }
                        break;
                    // Re-enables input and clears Code so the user can scan again under the
                    // invalid-barcode title.
                    case BARCODE_STATUS_TYPE.ERROR:
                        PageEnable = true;
                        Title = LanguageManager.Instance.SelectedLanguage.Context.InvalidBarcode;
                        Code = "";
                        break;

                    // An empty Code does nothing. Otherwise Code is sent as is, and Title and
                    // PageEnable are left unchanged.
                    case BARCODE_STATUS_TYPE.MAIL:
                        if (string.IsNullOrEmpty(Code)) return;
                        MailServices.Send(Code);
                        break;

                    case BARCODE_STATUS_TYPE.SETTING:
                        // Only the exact code of the SettingCode setting (Sunshine-v5.exe.config)
                        // opens the settings menu. Anything else, including empty, navigates back.
                        if (string.IsNullOrEmpty(Code) || Code.Equals(ConfigurationManager.AppSettings["SettingCode"]) == false)
                        {
                            NavigationManager.Instance.Previous();
                            return;
                        }
                        // From here the settings manager takes over, and this manager's page state
                        // is not changed.
                        SettingManager.Instance.SettingStatusType = SETTING_STATUS_TYPE.SHOW_MENU;
                        break;
                }
            }
        }
    }
}
