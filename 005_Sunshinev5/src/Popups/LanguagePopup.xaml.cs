/*
 * Lets the user pick from a list. It closes on a choice, on the button, or when the one-second
 * countdown of LanguageTimerValue from LanguageTimerMaximum runs out, and Window_Closing stops
 * that timer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using Sunshine_v5.Models;
using Sunshine_v5.Utilities;

namespace Sunshine_v5.Popups
{
    public partial class LanguagePopup
    {
        bool isInit = false;
        private System.Windows.Threading.DispatcherTimer Timer;

        public LanguagePopup()
        {
            // Set before InitializeComponent, so the first SelectionChanged, which can be raised
            // while the list is being set up, is ignored.
            isInit = true;
            InitializeComponent();

            PopupManager.Instance.LanguageTimerValue = PopupManager.Instance.LanguageTimerMaximum;

            Timer = new System.Windows.Threading.DispatcherTimer();
            Timer.Tick += Timer_Tick;
            Timer.Interval = new TimeSpan(0, 0, 1);
            Timer.Start();
        }

        private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only events after the first play the click and close. The flag is cleared whether or
            // not this one closed the window.
            if (!isInit)
            {
                Player.Play(SOUND_TYPE.CLICK);
                Close();
            }

            isInit = false;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (PopupManager.Instance.LanguageTimerValue > 0)
                PopupManager.Instance.LanguageTimerValue--;
            else
                Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Timer.Stop();
            Timer = null;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Player.Play(SOUND_TYPE.CLICK);

            Close();
        }
    }
}
