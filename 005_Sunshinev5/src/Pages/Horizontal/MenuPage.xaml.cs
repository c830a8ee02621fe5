/*
 * The first screen. A product button stores the MenuModel from its DataContext as the selected
 * menu and moves on. The other buttons open the language popup or the settings screen.
 */
using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using Sunshine_v5.Models;
using Sunshine_v5.Popups;
using Sunshine_v5.Utilities;
using System.Windows;
using System.Windows.Controls;

namespace Sunshine_v5.Pages.Horizontal
{
    public partial class MenuPage : Page
    {
        public MenuPage()
        {
            InitializeComponent();
        }

        private void Menu_Click(object sender, RoutedEventArgs e)
        {
            Player.Play(SOUND_TYPE.CLICK);
            // The cast expects each product button to be bound to a MenuModel, and any other
            // DataContext throws.
            MenuManager.Instance.SelectedMenu = (MenuModel)((FrameworkElement)sender).DataContext;
            NavigationManager.Instance.Next();
        }

        private void Language_Click(object sender, RoutedEventArgs e)
        {
            Player.Play(SOUND_TYPE.CLICK);
            new LanguagePopup().ShowDialog();
        }

        /// <summary>
        /// The hidden corner button; the settings screen asks for the code.
        /// </summary>
        private void Setting_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the other buttons, this one plays no sound and jumps to the SETTING screen
            // instead of the next one in order.
            NavigationManager.Instance.Next(MENU_TYPE.SETTING);
        }
    }
}
