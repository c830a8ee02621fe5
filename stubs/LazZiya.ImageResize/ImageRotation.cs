// Stand-in for the LazZiya.ImageResize library. Only the rotation the kiosk calls: the bitmap passed
// in is rotated/flipped in place (the caller keeps using the same object).
using System.Drawing;

namespace LazZiya.ImageResize
{
    public static class ImageRotation
    {
        public static void RotateFlipImage(Image img, RotateFlipType type)
        {
            img.RotateFlip(type);
        }
    }
}
