/*
 * Takes a barcode for a free item while holding off the navigation timeout. Loading disables
 * NavigationManager's timer and shows the first panel. A one-second DispatcherTimer counts
 * FreeOnePopupTimerValue down and closes the window at zero. Pressing Enter validates the typed
 * code with BarcodeService; on success the second panel replaces the first and Accepted becomes
 * true. Closing by any route stops the countdown and re-enables the navigation timer.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using Sunshine_v5.Services;
using Sunshine_v5.Utilities;

namespace Sunshine_v5.Popups
{
    public partial class FreeOnePopup
    {
        private DispatcherTimer Timer;

        public bool Accepted { get; set; } = false;

        public FreeOnePopup()
        {
            InitializeComponent();

            BarcodeTextbox.Text = "";
            PopupManager.Instance.FreeOnePopupTimerValue = PopupManager.Instance.FreeOnePopupTimerMaximum;

            Timer = new DispatcherTimer();
            Timer.Tick += Timer_Tick;
            Timer.Interval = new TimeSpan(0, 0, 1);
            Timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (PopupManager.Instance.FreeOnePopupTimerValue > 0)
                PopupManager.Instance.FreeOnePopupTimerValue--;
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
            NavigationManager.Instance.TimerActive = false;
            popup1.Visibility = Visibility.Visible;
        }

        private void BarcodeTextbox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
                return;

            e.Handled = true;

            bool success = BarcodeService.CheckBarcode(MenuType.FREEONE, BarcodeTextbox.Text, 0, true);

            if (success)
            {
                popup1.Visibility = Visibility.Hidden;
                popup2.Visibility = Visibility.Visible;

                Accepted = true;
                // Shortens the remaining time so the confirmation shows only briefly: from 4 the
                // counter reaches 0 on the fourth tick and the popup closes on the fifth, about
                // five seconds later.
                PopupManager.Instance.FreeOnePopupTimerValue = 4;
            }
                
            // Cleared on both outcomes, so a rejected scan can be retried straight away.
            BarcodeTextbox.Text = "";
        }

        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
    }
}
