/*
 * Shows an information popup under a timeout and behaves like the continue prompt. A one-second
 * DispatcherTimer counts down, and at zero the navigation timer is disabled, Home is called and
 * the window closes. The button refills and reactivates NavigationManager's timer before closing,
 * the image closes with only a click sound, and Window_Closing stops the countdown.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using Sunshine_v5.Models;
using Sunshine_v5.Utilities;

namespace Sunshine_v5.Popups
{
    public partial class PhonePrintInfoPopup
    {
        private DispatcherTimer Timer;

        public PhonePrintInfoPopup()
        {
            InitializeComponent();

            // The counter is PopupManager's ContinueTimerValue, shared with the continue prompt,
            // so building either popup restarts the same count.
            PopupManager.Instance.ContinueTimerValue = PopupManager.Instance.ContinueTimerMaximum;

            Timer = new DispatcherTimer();
            Timer.Tick += Timer_Tick;
            Timer.Interval = new TimeSpan(0, 0, 1);
            Timer.Start();
        }

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Player.Play(SOUND_TYPE.CLICK);
            Close();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (PopupManager.Instance.ContinueTimerValue > 0)
                PopupManager.Instance.ContinueTimerValue--;
            else
            {
                NavigationManager.Instance.TimerActive = false;
                NavigationManager.Instance.Home();
                Close();
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Timer.Stop();
            Timer = null;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            NavigationManager.Instance.TimerValue   = NavigationManager.Instance.TimerMaximum;
            NavigationManager.Instance.TimerActive  = true;
            Player.Play(SOUND_TYPE.CLICK);

            Close();
        }
    }
}
