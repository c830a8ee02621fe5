/*
 * Singleton view model holding the bindable state of the biometric photo screen: whether the
 * waiting indicator and the result are shown, and the result image. Each setter raises change
 * notification only when the value changes.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Sunshine_v5.Managers
{
    public sealed class BiometricManager : ViewModelBase
    {
        /// <summary>
        /// Both visibilities start as Visible, the waiting one explicitly and the result one as the
        /// enum's default value. Callers hide one of them to switch views.
        /// </summary>
        private Visibility _biometricWaitingVisibility { get; set; } = Visibility.Visible;
        private BitmapImage _biometricResult = new BitmapImage();

        private static readonly Lazy<BiometricManager> lazy = new Lazy<BiometricManager>(() => new BiometricManager());

        public static BiometricManager Instance
        {
            get
            {
                return lazy.Value;
            }
        }

        private BiometricManager()
        {

        }

        private Visibility _biometricResultVisibility { get; set; }

        public Visibility BiometricResultVisibility
        {
            get { return _biometricResultVisibility; }
            
            set
            {
                if (value == _biometricResultVisibility) return;
                _biometricResultVisibility = value;
                OnPropertyChanged("BiometricResultVisibility");
            }
        }

        public Visibility BiometricWaitingVisibility
        {
            get { return _biometricWaitingVisibility; }
            set
            {
                if (value == _biometricWaitingVisibility) return;
                _biometricWaitingVisibility = value;
                OnPropertyChanged("BiometricWaitingVisibility");
            }
        }

        public BitmapImage BiometricResult
        {
            get { return _biometricResult; }
            set
            {
                // BitmapImage is compared by reference, so assigning the same instance again
                // raises no notification, even if its content has changed.
                if (value == _biometricResult) return;
                _biometricResult = value;
                OnPropertyChanged("BiometricResult");
            }
        }
    }
}
