/*
 * Singleton view model for the settings screen whose write-only SettingStatusType turns each
 * requested action into side effects. DEFAULT and SHOW_MENU swap which of the keyboard and the
 * settings menu is visible. RESTART and QUIT reset the main window for the configured orientation
 * and then ask ExeHelper to restart or quit the application, and HOME calls
 * NavigationManager.Home.
 */
using ExeHelper;
using Sunshine_v5.Enums;
using Sunshine_v5.Pages;
using Sunshine_v5.Statics;
using System;
using System.Windows;

namespace Sunshine_v5.Managers
{
    public sealed class SettingManager : ViewModelBase
    {
        public static SettingManager Instance { get => lazy.Value; }
        private static readonly Lazy<SettingManager> lazy = new Lazy<SettingManager>(() => new SettingManager());

        private SettingManager()
        {
        }

        /// <summary>
        /// No value is stored and nothing is compared, so assigning the same status twice repeats
        /// its actions.
        /// </summary>
        public SETTING_STATUS_TYPE SettingStatusType
        {
            set
            {
                switch (value)
                {
                    case SETTING_STATUS_TYPE.DEFAULT:
                        KeyboardVisibility = Visibility.Visible;
                        SettingMenuVisibility = Visibility.Hidden;
                        // Clearing the barcode code on the return to DEFAULT lets the next entry
                        // start from an empty string.
                        BarcodeManager.Instance.Code = string.Empty;
                        break;

                    case SETTING_STATUS_TYPE.SHOW_MENU:
                        // Resetting TimerValue to TimerMaximum restarts NavigationManager's
                        // countdown from full each time the menu opens.
                        NavigationManager.Instance.TimerValue = NavigationManager.Instance.TimerMaximum;
                        KeyboardVisibility = Visibility.Hidden;
                        SettingMenuVisibility = Visibility.Visible;
                        break;

                    case SETTING_STATUS_TYPE.RESTART:
                        // Only the exact string "1" selects the vertical window, and any other
                        // value falls to the horizontal one; in both this case and QUIT, Default
                        // runs before the ExeHelper call.
                        if (Setting.Instance.GetValue("Vertical", "AYARLAR") == "1")
                            Pages.Vertical.MainWindow.Default();
                        else
                            Pages.Horizontal.MainWindow.Default();
                        ExeHelper.ExeHelper.Status(STATUS_TYPE.RESTART_APPLICATION, "");
                        break;

                    case SETTING_STATUS_TYPE.QUIT:
                        if (Setting.Instance.GetValue("Vertical", "AYARLAR") == "1")
                            Pages.Vertical.MainWindow.Default();
                        else
                            Pages.Horizontal.MainWindow.Default();
                        ExeHelper.ExeHelper.Status(STATUS_TYPE.QUIT_APPLICATION, "");
                        break;

                    case SETTING_STATUS_TYPE.HOME:
                        NavigationManager.Instance.Home();
                        break;
                }
            }
        }

        /// <summary>
        /// Starts as Visibility.Visible, the enum's zero value, so before any status is set both
        /// the keyboard and the menu report Visible.
        /// </summary>
        private Visibility _keyboardVisibility;

        public Visibility KeyboardVisibility
        {
            get
            {
                return _keyboardVisibility;
            }
            set
            {
                if (_keyboardVisibility != value)
                {
                    _keyboardVisibility = value;
                    OnPropertyChanged("KeyboardVisibility");
                }
            }
        }

        private Visibility _settingMenuVisibility;

        public Visibility SettingMenuVisibility
        {
            get
            {
                return _settingMenuVisibility;
            }
            set
            {
                if (_settingMenuVisibility != value)
                {
                    _settingMenuVisibility = value;
                    OnPropertyChanged("SettingMenuVisibility");
                }
            }
        }
    }
}
