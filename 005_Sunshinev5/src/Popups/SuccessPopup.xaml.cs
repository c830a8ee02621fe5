/*
 * A success popup that, once loaded, plays a GIF once and counts a shared PopupManager value down
 * once per second, closing itself when it reaches zero. While it is open, NavigationManager's
 * TimerActive is false; it is set back to true when the countdown ends or the window closes.
 */
using Sunshine_v5.Managers;
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using WpfAnimatedGif;

namespace Sunshine_v5.Popups
{
    /// <summary>
    /// Lógica de interacción para SuccessPopup.xaml
    /// </summary>
    public partial class SuccessPopup : Window
    {
        private DispatcherTimer Timer;
       
        public SuccessPopup()
        {
            InitializeComponent();
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // inicializo timer
            PopupManager.Instance.SuccessTimerValue = PopupManager.Instance.SuccessTimerValueMaximum;
            Timer = new DispatcherTimer();
            Timer.Tick += Timer_Tick;
            // With one-second ticks and a maximum of 5, five ticks reach zero and the sixth closes
            // the window, about six seconds in.
            Timer.Interval = new TimeSpan(0, 0, 1);
            Timer.Start();

            // cargo el gif
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.UriSource = new Uri(Const.Paths.SuccessGif);
            image.EndInit();
            ImageBehavior.SetAnimatedSource(gifImage, image);
            // RepeatBehavior(1) plays the animation once instead of looping.
            ImageBehavior.SetRepeatBehavior(gifImage, new RepeatBehavior(1));

            NavigationManager.Instance.TimerActive = false;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // The value only drops while positive, so it never goes below zero.
            if (PopupManager.Instance.SuccessTimerValue > 0)
            {
                PopupManager.Instance.SuccessTimerValue -= 1;
            }
            else
            {
                // hide this window
                NavigationManager.Instance.TimerActive = true;
                this.Close();
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Stopping here keeps the timer from ticking after the window closes, whatever caused
            // the close.
            Timer.Stop();
            Timer = null;
            NavigationManager.Instance.TimerActive = true;
        }
    }
}
