using Sunshine_v5.Managers;
using System.Windows;

namespace Sunshine_v5.Pages.Vertical
{
    /// <summary>
    /// The portrait window: the same start and the same screens as the landscape one.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            Screens.Start();
            InitializeComponent();
            Screens.Host(Screen);
        }

        /// <summary>
        /// Back to the first screen; the screen left ends its job as it unloads.
        /// </summary>
        public static void Default()
        {
            NavigationManager.Instance.Home();
        }
    }
}
