// Stand-in for the WpfAnimatedGif library (GIF animation on a WPF Image). It keeps the two attached
// properties the kiosk sets; the animated source is shown on the Image as a still picture.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace WpfAnimatedGif
{
    public static class ImageBehavior
    {
        public static readonly DependencyProperty AnimatedSourceProperty = DependencyProperty.RegisterAttached(
            "AnimatedSource", typeof(ImageSource), typeof(ImageBehavior),
            new PropertyMetadata(null, (d, e) => { if (d is Image image) image.Source = (ImageSource)e.NewValue; }));

        public static readonly DependencyProperty RepeatBehaviorProperty = DependencyProperty.RegisterAttached(
            "RepeatBehavior", typeof(RepeatBehavior), typeof(ImageBehavior), new PropertyMetadata(default(RepeatBehavior)));

        public static void SetAnimatedSource(Image obj, ImageSource value) => obj.SetValue(AnimatedSourceProperty, value);

        public static void SetRepeatBehavior(Image obj, RepeatBehavior value) => obj.SetValue(RepeatBehaviorProperty, value);
    }
}
