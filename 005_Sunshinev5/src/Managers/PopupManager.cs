/*
 * Keeps the countdowns the popups show, each as a current value and a maximum. The value
 * properties raise a change notification only when the number actually changes. The maxima are
 * plain properties that raise none. Every maximum is fixed here except the continue popup's, which
 * is read from the device settings once, when Instance is first used.
 */
using Sunshine_v5.Statics;
using System;

namespace Sunshine_v5.Managers
{
    /// <summary>
    /// The countdowns the popups show. The continue popup gives the device's additional waiting
    /// time.
    /// </summary>
    public sealed class PopupManager : ViewModelBase
    {
        private static readonly Lazy<PopupManager> lazy = new Lazy<PopupManager>(() => new PopupManager());
        public static PopupManager Instance => lazy.Value;

        private PopupManager()
        {
            // A missing AdditionalWaitingTime gives 0 through Convert.ToInt32. A value that is not
            // a whole number throws FormatException from the constructor, so reading Instance
            // fails.
            ContinueTimerMaximum = Convert.ToInt32(Setting.Instance.GetValue("AdditionalWaitingTime", "AYARLAR"));
        }

        /// <summary>
        /// Each value starts at 0, and nothing in this class counts it down or resets it to its
        /// maximum.
        /// </summary>
        private int _keyboardTimerValue;
        public int KeyboardTimerValue { get => _keyboardTimerValue; set { if (value == _keyboardTimerValue) return; _keyboardTimerValue = value; OnPropertyChanged(); } }
        public int KeyboardTimerMaximum { get; set; } = 60;

        private int _continueTimerValue;
        public int ContinueTimerValue { get => _continueTimerValue; set { if (value == _continueTimerValue) return; _continueTimerValue = value; OnPropertyChanged(); } }
        public int ContinueTimerMaximum { get; set; }

        private int _freeOnePopupTimerValue;
        public int FreeOnePopupTimerValue { get => _freeOnePopupTimerValue; set { if (value == _freeOnePopupTimerValue) return; _freeOnePopupTimerValue = value; OnPropertyChanged(); } }
        public int FreeOnePopupTimerMaximum { get; set; } = 30;

        private int _languageTimerValue;
        public int LanguageTimerValue { get => _languageTimerValue; set { if (value == _languageTimerValue) return; _languageTimerValue = value; OnPropertyChanged(); } }
        public int LanguageTimerMaximum { get; set; } = 15;

        private int _biometricPrepareTimerValue;
        public int BiometricPrepareTimerValue { get => _biometricPrepareTimerValue; set { if (value == _biometricPrepareTimerValue) return; _biometricPrepareTimerValue = value; OnPropertyChanged(); } }
        public int BiometricPrepareTimerMaximum { get; set; } = 60;

        private int _successTimerValue;
        public int SuccessTimerValue { get => _successTimerValue; set { if (value == _successTimerValue) return; _successTimerValue = value; OnPropertyChanged(); } }
        public int SuccessTimerValueMaximum { get; set; } = 5;
    }
}
