// Stand-in for the PulseButton control library (not served by any package registry here). The kiosk's
// XAML only places it and handles Click, so it is a plain Button under the library's namespace.
namespace NMT.Wpf.Controls
{
    public class PulseButton : System.Windows.Controls.Button
    {
    }
}
