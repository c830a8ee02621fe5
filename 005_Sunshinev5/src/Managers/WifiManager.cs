/*
 * Tracks whether ServerIP answers a ping and exposes the result as the Wifi string, set to
 * GreenWifi or RedWifi. One private status field holds both the timer state (ON, OFF) and the
 * connection state (CONNECTED, DISCONNECTED). Assigning ON or OFF starts or stops a
 * DispatcherTimer that rechecks every ten minutes, and each check writes CONNECTED or
 * DISCONNECTED.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows.Threading;
using static Const.Paths;
using Sunshine_v5.Enums;

namespace Sunshine_v5.Managers
{
    public sealed class WifiManager : ViewModelBase
    {
        public static WifiManager Instance { get => lazy.Value; }
        private static readonly Lazy<WifiManager> lazy = new Lazy<WifiManager>(() => new WifiManager());

        private DispatcherTimer Timer;  

        private string _wifi = string.Empty;
        public string Wifi
        {
            get
            {
                return _wifi;
            }

            set
            {
                if (value == _wifi)
                    return;
                _wifi = value;
                OnPropertyChanged("Wifi");
            }
        }

        private WIFI_STATUS_TYPE _wifiStatusType { get; set; }
        public WIFI_STATUS_TYPE WifiStatusType
        {
            set
            {
                // The guard compares against that single field, so ON after a check has set
                // CONNECTED still starts the timer. A repeated CONNECTED is skipped and Wifi keeps
                // its value.
                if (value == _wifiStatusType)
                    return;
                _wifiStatusType = value;
                switch (_wifiStatusType)
                {
                    case WIFI_STATUS_TYPE.ON:
                        Timer.Start();
                        break;

                    case WIFI_STATUS_TYPE.OFF:
                        Timer.Stop();
                        break;

                    case WIFI_STATUS_TYPE.CONNECTED:
                        Wifi = GreenWifi;
                        break;

                    case WIFI_STATUS_TYPE.DISCONNECTED:
                        Wifi = RedWifi;
                        break;
                }
            }
        }

        private WifiManager()
        {
            // Runs before Timer exists, which works because a check only sets CONNECTED or
            // DISCONNECTED and neither touches Timer; assigning ON has to come after the timer is
            // built.
            CheckInternet();
            Timer = new DispatcherTimer();
            Timer.Tick += new EventHandler(Timer_Tick);
            // A DispatcherTimer first ticks one interval after Start, so after the constructor's
            // check the next one comes ten minutes later.
            Timer.Interval = new TimeSpan(0, 10, 0);
            WifiStatusType = WIFI_STATUS_TYPE.ON;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                CheckInternet();
            }
            catch (Exception)
            {
                WifiStatusType = WIFI_STATUS_TYPE.DISCONNECTED;
            }
        }

        public bool CheckInternet()
        {
            try
            {
                Ping myPing = new Ping();
                String host = ServerIP;
                byte[] buffer = new byte[32];
                int timeout = 1000;
                PingOptions pingOptions = new PingOptions();
                // Send is synchronous: it waits up to the 1000 ms timeout, with a 32-byte payload,
                // before returning.
                PingReply reply = myPing.Send(host, timeout, buffer, pingOptions);
                // Only IPStatus.Success counts as connected; any other status, or an exception
                // such as an unresolvable host, returns false and sets DISCONNECTED.
                if (reply.Status == IPStatus.Success)
                {
                    WifiStatusType = WIFI_STATUS_TYPE.CONNECTED;
                    return true;
                }
                else
                {
                    WifiStatusType = WIFI_STATUS_TYPE.DISCONNECTED;
                    return false;
                }
            }
            catch (Exception)
            {
                WifiStatusType = WIFI_STATUS_TYPE.DISCONNECTED;
                return false;
            }
        }
    }
}
