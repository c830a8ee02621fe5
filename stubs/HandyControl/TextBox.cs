// Stand-in for the HandyControl UI library (not served by any package registry here). It holds
// only the one control the kiosk's XAML uses, hc:TextBox (Text, KeyUp), in the library's XAML
// namespace, so RegisterPopup (Start) and FreeOnePopup (Sunshine-v5) build and run unchanged.
using System.Windows.Markup;

[assembly: XmlnsDefinition("https://handyorg.github.io/handycontrol", "HandyControl.Controls")]

namespace HandyControl.Controls
{
    public class TextBox : System.Windows.Controls.TextBox
    {
    }
}
