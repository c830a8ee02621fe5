/*
 * Hosts a text entry that pauses navigation's timeout while it is open. Loading clears
 * BarcodeManager's Code and disables NavigationManager's timer. Closing stops the countdown and
 * re-enables navigation's timer, whether it comes from Enter, the button, or the one-second
 * countdown from KeyboardTimerMaximum reaching zero.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using Sunshine_v5.Utilities;

namespace Sunshine_v5.Popups
{
    public partial class KeyboardPopup
    {
        private DispatcherTimer Timer;

        public KeyboardPopup()
        {
            InitializeComponent();

            PopupManager.Instance.KeyboardTimerValue = PopupManager.Instance.KeyboardTimerMaximum;

            Timer = new DispatcherTimer();
            Timer.Tick += Timer_Tick;
            Timer.Interval = new TimeSpan(0, 0, 1);
            Timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (PopupManager.Instance.KeyboardTimerValue > 0)
                PopupManager.Instance.KeyboardTimerValue--;
            else
                Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Timer.Stop();
            Timer = null;
            NavigationManager.Instance.TimerActive = true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Code is emptied before typing starts, so nothing from an earlier scan carries into
            // this entry.
            BarcodeManager.Instance.Code = string.Empty;
            NavigationManager.Instance.TimerActive = false;
        }

        private void BarcodeTextbox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
                return;

            // Marking the key handled keeps Return from bubbling further once the popup is
            // closing.
            e.Handled = true;
            Player.Play(SOUND_TYPE.CLICK);

            Close();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
