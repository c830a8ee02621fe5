/*
 * Shows the customer the image that will be printed before they go on. For a phone photo it draws
 * the last captured image in the chosen layout, starting from the first layout in PreviewManager.
 * For the camera products it lays all captured photos on the selected template through ImageHelper
 * in PREVIEW mode. Back and Print only step the navigation.
 */
using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using Sunshine_v5.Models;
using Sunshine_v5.Utilities;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Sunshine_v5.Pages.Horizontal
{
    public partial class PreviewPage : Page
    {
        public PreviewPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A phone photo is shown in the layout chosen (one, two or four on a sheet); the camera
        /// products show the layout they print, on the selected template.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            if (MenuManager.Instance.SelectedMenu.Type == MenuType.PHONE)
            {
                // Each visit starts again from the first layout, so a layout chosen on an earlier
                // visit is not kept.
                PreviewManager.Instance.SelectedPreview = PreviewManager.Instance.Previews.First();
                Show();
                return;
            }

            // The layout buttons apply only to phone photos.
            Layouts.Visibility = Visibility.Collapsed;

            var captureds = CameraManager.Instance.Captureds;
            string template = CameraManager.Instance.SelectedTemplate.Print;
            // Stays null for a menu type with no case below, and then the preview is left empty.
            Tuple<System.Windows.Media.Imaging.BitmapImage, string> preview = null;

            switch (MenuManager.Instance.SelectedMenu.Type)
            {
                case MenuType.POLOCARD: preview = ImageHelper.Polocard(IMAGE_TYPE.PREVIEW, captureds, template); break;
                case MenuType.FOTOROLL: preview = ImageHelper.Fotoroll(IMAGE_TYPE.PREVIEW, captureds, template); break;
                case MenuType.FILMARK: preview = ImageHelper.Filmark(IMAGE_TYPE.PREVIEW, captureds, template); break;
                case MenuType.POSTCARD: preview = ImageHelper.Postcard(IMAGE_TYPE.PREVIEW, captureds, template); break;
                case MenuType.FREEONE: preview = ImageHelper.FreeOne(IMAGE_TYPE.PREVIEW, captureds, template); break;
            }

            // Only the image is shown. The string item of the pair is not used here.
            Preview.Source = preview?.Item1;
        }

        private void Show()
        {
            // Phone products use only the most recent capture. Last throws if nothing has been
            // captured.
            Preview.Source = ImageHelper.Phone(IMAGE_TYPE.PREVIEW, CameraManager.Instance.Captureds.Last(), PreviewManager.Instance.SelectedPreview.Type)?.Item1;
        }

        private void Layout_Click(object sender, RoutedEventArgs e)
        {
            Player.Play(SOUND_TYPE.CLICK);
            // Choosing a layout redraws at once without leaving the page.
            PreviewManager.Instance.SelectedPreview = (PreviewModel)((FrameworkElement)sender).DataContext;
            Show();
        }

        /// <summary>
        /// Back to the camera or the QR code for another photo.
        /// </summary>
        private void Back_Click(object sender, RoutedEventArgs e)
        {
            Player.Play(SOUND_TYPE.CLICK);
            NavigationManager.Instance.Previous();
        }

        private void Print_Click(object sender, RoutedEventArgs e)
        {
            Player.Play(SOUND_TYPE.CLICK);
            NavigationManager.Instance.Next();
        }
    }
}
