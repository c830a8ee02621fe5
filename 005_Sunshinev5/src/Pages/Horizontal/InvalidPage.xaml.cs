/*
 * Screen with two buttons: one steps back through NavigationManager, the other returns to the
 * first screen.
 */
using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using Sunshine_v5.Utilities;
using System.Windows;
using System.Windows.Controls;

namespace Sunshine_v5.Pages.Horizontal
{
    public partial class InvalidPage : Page
    {
        public InvalidPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Back to the camera for another photo.
        /// </summary>
        private void Retry_Click(object sender, RoutedEventArgs e)
        {
            Player.Play(SOUND_TYPE.CLICK);
            NavigationManager.Instance.Previous();
        }

        private void Home_Click(object sender, RoutedEventArgs e)
        {
            Player.Play(SOUND_TYPE.CLICK);
            // Both handlers play the click sound before they navigate.
            NavigationManager.Instance.Home();
        }
    }
}
