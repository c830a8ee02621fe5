/*
 * Shows a logged error and lets the user retry the device it concerns. The message comes from the
 * LogModel passed in, and Button_Click branches on its Type. The popup closes only once the fault
 * is judged cleared, so for camera and printer errors it stays open while the check fails. A
 * ten-minute DispatcherTimer calls the same handler, so an unattended popup retries on its own
 * until it closes, and unloading the window stops the timer.
 */
using System;
using System.Windows;
using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using Sunshine_v5.Models;

namespace Sunshine_v5.Popups
{
    public partial class ErrorPopup
    {
        private LogModel Log
        {
            get;
            set;
        }

        private System.Windows.Threading.DispatcherTimer Timer
        {
            get;
            set;
        }

        public ErrorPopup(LogModel _logModel)
        {
            InitializeComponent();

            Log             = _logModel;
            Message.Text    = Log.Message;

            Timer = new System.Windows.Threading.DispatcherTimer();
            Timer.Tick += Timer_Tick;
            Timer.Interval = new TimeSpan(0, 10, 0);
            Timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // The handler ignores sender and args, so passing null is enough to run an automatic
            // retry.
            Button_Click(null, null);
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            Timer.Stop();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            switch (Log.Type)
            {
                case LOG_TYPE.CAMERA_ERROR:

                    // A camera that is not open is opened again on each retry.
                    if (CameraManager.Instance.MainCamera != null || CameraManager.Instance.Init())
                        Close();

                    break;

                case LOG_TYPE.VALIDATOR_ERROR:
                    // The reset runs before the page change and the close. If the cash page is
                    // showing, the user is sent back one page.
                    ValidatorManager.Instance.CValidator.Reset();

                    if (NavigationManager.Instance.CurrentPage == MENU_TYPE.CASH)
                        NavigationManager.Instance.Previous();

                    Close();

                    break;

                case LOG_TYPE.PRINTER_ERROR:

                    // CheckPrinter(false) must succeed before anything else happens; on failure
                    // the popup stays open for the next click or tick.
                    if (PrinterManager.Instance.CheckPrinter(false))
                    {
                        if (NavigationManager.Instance.CurrentPage == MENU_TYPE.PRINT)
                            NavigationManager.Instance.Previous();

                        Close();
                    }

                    break;

                case LOG_TYPE.BARCODE_ERROR:

                    if (NavigationManager.Instance.CurrentPage == MENU_TYPE.BARCODE)
                        NavigationManager.Instance.Previous();

                    Close();

                    break;

                case LOG_TYPE.GATEWAY_ERROR:

                    if (NavigationManager.Instance.CurrentPage == MENU_TYPE.GATEWAY)
                        NavigationManager.Instance.Previous();

                    Close();

                    break;

                // These log types take no action in this handler, so a click or a tick leaves the
                // popup open.
                case LOG_TYPE.CREDIT_CARD_ERROR:

                    break;

                case LOG_TYPE.LIGHT_ERROR:

                    break;

                case LOG_TYPE.CREDIT_CARD_ACCOUNTING:

                    break;

                case LOG_TYPE.FREEPASS_ACCOUNTING:

                    break;

                case LOG_TYPE.FREEPASS_ERROR:

                    break;

                case LOG_TYPE.GATEWAY_ACCOUNTING:

                    break;
            }
        }
    }
}
