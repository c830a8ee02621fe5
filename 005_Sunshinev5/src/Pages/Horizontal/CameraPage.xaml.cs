using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using Sunshine_v5.Models;
using Sunshine_v5.Popups;
using Sunshine_v5.Statics;
using Sunshine_v5.Utilities;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using static Const.Paths;

namespace Sunshine_v5.Pages.Horizontal
{
    public partial class CameraPage : Page
    {
        private readonly MenuType Menu = MenuManager.Instance.SelectedMenu.Type;

        public CameraPage()
        {
            InitializeComponent();

            // The frame templates of the product are the files in its Prints folder.
            string folder = Menu == MenuType.POLOCARD ? PolocardPrintsFolder : Menu == MenuType.FOTOROLL ? FotorollPrintsFolder : Menu == MenuType.FILMARK ? FilmarkPrintsFolder : Menu == MenuType.POSTCARD ? PostcardPrintsFolder : Menu == MenuType.FREEONE ? FreeOnePrintsFolder : null;
            if (folder != null) Templates.ItemsSource = Directory.GetFiles(folder).Select(f => new TemplateModel { Print = f }).ToList();
            else Templates.Visibility = Visibility.Collapsed;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Player.Play(SOUND_TYPE.CAMERA);
            if (CameraManager.Instance.MainCamera == null) CameraManager.Instance.Init();
            if (Templates.HasItems) Templates.SelectedIndex = 0;
        }

        private void Templates_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CameraManager.Instance.SelectedTemplate = (TemplateModel)Templates.SelectedItem;
        }

        /// <summary>
        /// Shoots as many photos as the product's layout holds (ImageHelper reads that many), each
        /// after the product's capture countdown. The inactivity countdown rests meanwhile. A
        /// failed shot (logged by CameraManager) lets the customer try again.
        /// </summary>
        private void Take_Click(object sender, RoutedEventArgs e)
        {
            Player.Play(SOUND_TYPE.CLICK);
            TakeButton.IsEnabled = false;
            NavigationManager.Instance.TimerActive = false;
            CameraManager.Instance.Captureds.Clear();

            int photos = Menu == MenuType.BIOMETRIC ? 1 : Menu == MenuType.POLOCARD || Menu == MenuType.FILMARK ? 2 : 3;
            string product = Menu == MenuType.POLOCARD ? "Funny" : Menu == MenuType.BIOMETRIC ? "Bio" : Menu == MenuType.FOTOROLL ? "Fotoroll" : Menu == MenuType.FILMARK ? "Filmark" : Menu == MenuType.POSTCARD ? "Postcard" : "FreeOne";
            int wait = Convert.ToInt32(Setting.Instance.GetValue(product + "_CaptureTime", "AYARLAR"));

            Task.Run(() =>
            {
                for (int i = 0; i < photos; i++)
                {
                    for (int s = wait; s > 0; s--)
                    {
                        Dispatcher.Invoke(() => Countdown.Text = s.ToString());
                        Thread.Sleep(1000);
                    }
                    Dispatcher.Invoke(() => Countdown.Text = string.Empty);

                    if (CameraManager.Instance.TakePhoto() == null)
                    {
                        Dispatcher.Invoke(() => Ready());
                        return;
                    }
                }

                Dispatcher.Invoke(() => Captured());
            });
        }

        /// <summary>
        /// The biometric photo goes to the biometric server first: the popup shows the result and
        /// moves on, or closes for another photo. The other products move on to their preview.
        /// </summary>
        private void Captured()
        {
            if (Menu == MenuType.BIOMETRIC) new BiometricPreparePopup().ShowDialog();
            else NavigationManager.Instance.Next();
            Ready();
        }

        private void Ready()
        {
            TakeButton.IsEnabled = true;
            NavigationManager.Instance.TimerActive = true;
        }
    }
}
