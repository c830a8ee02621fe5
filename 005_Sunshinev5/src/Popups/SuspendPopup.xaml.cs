/*
 * Window whose only behaviour is loading the layout defined in XAML.
 */
using System.Windows;

namespace Sunshine_v5.Popups
{
    public partial class SuspendPopup
    {
        public SuspendPopup()
        {
            InitializeComponent();
        }
    }
}
