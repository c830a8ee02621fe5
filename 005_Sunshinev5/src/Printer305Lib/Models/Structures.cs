using System.Runtime.InteropServices;

namespace Printer305Lib.Models
{
    /// <summary>
    /// Print size in dots: x across, y along the paper.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct POINTS
    {
        public short x;
        public short y;

        public POINTS(short x, short y)
        {
            this.x = x;
            this.y = y;
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    /// <summary>
    /// The 14-byte header at the start of a .bmp file.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct BITMAPFILEHEADER
    {
        public ushort bfType;
        public uint bfSize;
        public ushort bfReserved1;
        public ushort bfReserved2;
        public uint bfOffBits;
    }

    /// <summary>
    /// The 40-byte header that follows BITMAPFILEHEADER.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct BITMAPINFOHEADER
    {
        public uint biSize;
        public int biWidth;
        public int biHeight;
        public ushort biPlanes;
        public ushort biBitCount;
        public uint biCompression;
        public uint biSizeImage;
        public int biXPelsPerMeter;
        public int biYPelsPerMeter;
        public uint biClrUsed;
        public uint biClrImportant;
    }

    /// <summary>
    /// Error history filled by EKGetErrorHistory. It is a class, so the marshaller passes it to
    /// the DLL by pointer. The kiosk never reads the history, so no fields are laid out.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class EKErrorHistory
    {
    }
}
