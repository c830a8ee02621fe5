using Sunshine_v5.Enums;
using Sunshine_v5.Models;
using Sunshine_v5.Statics;
using Sunshine_v5.Utilities.Validator;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Sunshine_v5.Managers
{
    /// <summary>
    /// Takes cash for Price through the note validator (SSP over ValidatorCom). Assigning
    /// ValidatorStatusType runs that state; ON polls until the notes reach the price.
    /// </summary>
    public sealed class ValidatorManager : ViewModelBase
    {
        private static readonly Lazy<ValidatorManager> lazy = new Lazy<ValidatorManager>(() => new ValidatorManager());
        public static ValidatorManager Instance => lazy.Value;

        public CValidator CValidator { get; } = new CValidator();

        private ValidatorManager()
        {
            Currency = Setting.Instance.GetValue("Currency", "AYARLAR");
            // Only a device with a validator opens it here; ON tries again on the cash screen.
            if (Setting.Instance.GetValue("ValidatorActive", "AYARLAR") == "1") ValidatorStatusType = VALIDATOR_STATUS_TYPE.LOAD;
        }

        private int _price;
        public int Price { get => _price; set { if (value == _price) return; _price = value; OnPropertyChanged(); } }

        private string _currency;
        public string Currency { get => _currency; set { if (value == _currency) return; _currency = value; OnPropertyChanged(); } }

        private int _paid;
        public int Paid { get => _paid; set { if (value == _paid) return; _paid = value; OnPropertyChanged(); } }

        private string _validator = string.Empty;
        public string Validator { get => _validator; set { if (value == _validator) return; _validator = value; OnPropertyChanged(); } }

        private bool Connected { get; set; }

        private VALIDATOR_STATUS_TYPE _validatorStatusType;
        public VALIDATOR_STATUS_TYPE ValidatorStatusType
        {
            get { return _validatorStatusType; }
            set
            {
                _validatorStatusType = value;

                switch (_validatorStatusType)
                {
                    case VALIDATOR_STATUS_TYPE.LOAD:
                        // Port, encryption keys, protocol, channel table and inhibits, in the
                        // order the SSP session needs them.
                        Global.ComPort = Setting.Instance.GetValue("ValidatorCom", "AYARLAR");
                        CValidator.CommandStructure.ComPort = Global.ComPort;
                        CValidator.CommandStructure.SSPAddress = Global.SSPAddress;
                        CValidator.CommandStructure.Timeout = 3000;

                        if (CValidator.OpenComPort() && CValidator.NegotiateKeys())
                        {
                            CValidator.CommandStructure.EncryptionStatus = true;
                            CValidator.SetProtocolVersion(6);
                            CValidator.ValidatorSetupRequest();
                            CValidator.SetInhibits();
                            ValidatorStatusType = VALIDATOR_STATUS_TYPE.CONNECTED;
                        }
                        else
                        {
                            LogHelper.Instance.Add(new LogModel { Type = LOG_TYPE.VALIDATOR_ERROR, Message = "Validator not connected: " + Global.ComPort, Suspend = true, Telegram = true });
                            ValidatorStatusType = VALIDATOR_STATUS_TYPE.DISCONNECTED;
                        }
                        break;

                    case VALIDATOR_STATUS_TYPE.CONNECTED:
                        Connected = true;
                        Validator = Const.Paths.GreenValidator;
                        break;

                    case VALIDATOR_STATUS_TYPE.DISCONNECTED:
                        Connected = false;
                        Validator = Const.Paths.RedValidator;
                        break;

                    case VALIDATOR_STATUS_TYPE.ON:
                        // A validator lost since the last payment is set up again first.
                        if (!Connected) ValidatorStatusType = VALIDATOR_STATUS_TYPE.LOAD;
                        if (!Connected) break;

                        _validatorStatusType = VALIDATOR_STATUS_TYPE.ON;
                        Paid = 0;
                        // The poll thread alone talks to the validator while it takes cash, so
                        // commands never overlap; OFF only ends its loop.
                        Task.Run(() => Poll());
                        break;

                    case VALIDATOR_STATUS_TYPE.RESET:
                        CValidator.Reset();
                        break;
                }
            }
        }

        /// <summary>
        /// Each stacked note is logged as taken money ("price;currency;menu id"). Once the notes
        /// reach the price the validator is disabled and the flow moves on.
        /// </summary>
        private void Poll()
        {
            CValidator.SetLastNoteVal(0);
            CValidator.EnableValidator();

            while (_validatorStatusType == VALIDATOR_STATUS_TYPE.ON)
            {
                // A transport failure or a full cash box ends the session.
                if (!CValidator.DoPoll())
                {
                    LogHelper.Instance.Add(new LogModel { Type = LOG_TYPE.VALIDATOR_ERROR, Message = "Validator poll failed", Suspend = true, Telegram = true });
                    ValidatorStatusType = VALIDATOR_STATUS_TYPE.DISCONNECTED;
                    return;
                }

                int note = CValidator.GetLastNoteVal();
                CValidator.SetLastNoteVal(0);

                if (note > 0)
                {
                    Paid += note;
                    LogHelper.Instance.Add(new LogModel { Type = LOG_TYPE.VALIDATOR_ACCOUNTING, Message = $"{note};{Currency};{MenuManager.Instance.SelectedMenu.Id}" });

                    if (Paid >= Price)
                    {
                        _validatorStatusType = VALIDATOR_STATUS_TYPE.OFF;
                        CValidator.DisableValidator();

                        if (MenuManager.Instance.SelectedMenu.Type == MenuType.BIOMETRIC)
                            LogHelper.Instance.Add(new LogModel { Type = LOG_TYPE.BIOMETRIC_USAGE, Message = CountryManager.Instance.SelectedCountry.CountryCode });

                        NavigationManager.Instance.Next();
                        return;
                    }
                }

                Thread.Sleep(200);
            }

            CValidator.DisableValidator();
        }
    }
}
