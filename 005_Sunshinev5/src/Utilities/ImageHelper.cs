/*
 * Builds print-ready photo layouts (several framed card and strip formats plus a single-photo
 * phone print) from image files on disk, then returns a WPF preview and, for print or email, the
 * path of a saved JPEG. Each layout method runs the same pipeline: SetDimentation loads and turns
 * a photo to portrait, ScaleByWidth or ScaleByHeight resizes it, CropCenter trims it to its slot,
 * and Stack paints it onto a canvas. The template is stacked over the photos, followed by Logo and
 * Text. SaveImage pads, rotates and encodes the result according to the printer type from
 * PrinterManager, and GetUniquePath picks a timestamped file name in the printed-log folder.
 * Exceptions in the layout methods are logged through LogHelper and turned into a null return.
 */
using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using Sunshine_v5.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Media.Imaging;

namespace Sunshine_v5.Utilities
{
    /// <summary>
    /// Helpers return new Bitmaps that the caller owns and must dispose, while Stack, Logo, Text,
    /// Cutter and SaveImage draw onto or rotate the Bitmap they are given.
    /// </summary>
    public static class ImageHelper
    {
        #region Frames
        /// <summary>
        /// Expects at least two image paths; each becomes a 900x1200 half that gets its own copy of
        /// the template, logo and date caption. Returns null on an unknown type or on any
        /// exception, which is logged first.
        /// </summary>
        public static Tuple<BitmapImage, string> Polocard(IMAGE_TYPE type, List<string> images, string template)
        {
            try
            {
                // The caption is the current date followed by " | " and the upper-cased group
                // value read from the settings store.
                string group = Statics.Setting.Instance.GetValue("sGroup", "AYARLAR").ToString();
                string text = DateTime.Now.ToString("dd.MM.yyyy").ToUpper() + " | " + group.ToUpper();

                using (Bitmap t = new Bitmap(template))
                {
                    Bitmap i1f;
                    // Scaling to width 900 and then centre-cropping to 900x1200 fits any portrait
                    // photo to the half. For example, a 3000x4500 image scales to 900x1350, and
                    // the crop then drops 75 rows at the top and 75 at the bottom.
                    using (Bitmap i1 = SetDimentation(images[0]))
                    using (Bitmap i1s = ScaleByWidth(i1, 900))
                        i1f = CropCenter(i1s, 900, 1200);

                    // The template goes on after the photo, so the photo shows only where the
                    // template is transparent.
                    Stack(i1f, t, 0, 0);
                    Logo(i1f, POSITION.BOTTON_LEFT);
                    // Turning the half by 180°, drawing vertical text at the right edge and
                    // turning it back leaves the caption along the left edge, reading in the
                    // opposite direction to text drawn there directly.
                    i1f.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    Text(i1f, text, "Trebuchet MS", 20, -5, 0, POSITION.CENTER_RIGHT, 229, 112, 45, true);
                    i1f.RotateFlip(RotateFlipType.Rotate180FlipNone);

                    Bitmap i2f;
                    using (Bitmap i2 = SetDimentation(images[1]))
                    using (Bitmap i2s = ScaleByWidth(i2, 900))
                        i2f = CropCenter(i2s, 900, 1200);

                    Stack(i2f, t, 0, 0);
                    Logo(i2f, POSITION.BOTTON_LEFT);
                    i2f.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    Text(i2f, text, "Trebuchet MS", 20, -5, 0, POSITION.CENTER_RIGHT, 229, 112, 45, true);
                    i2f.RotateFlip(RotateFlipType.Rotate180FlipNone);

                    // The preview stacks the two halves vertically (900x2400) with a horizontal
                    // cut line at y = 1200. Print and email place them side by side (1800x1200)
                    // with a vertical cut line at x = 900.
                    if (type == IMAGE_TYPE.PREVIEW)
                    {
                        Bitmap prev = Merge(i1f, i2f, true);
                        Cutter(prev);
                        // An empty path marks a preview, which is never written to disk.
                        return Tuple.Create(prev.ToBitmapImage(), "");
                    }
                    else if (type == IMAGE_TYPE.PRINT)
                    {
                        Bitmap prin = Merge(i1f, i2f);
                        Cutter(prin, true);
                        // ToBitmapImage is evaluated before SaveImage, because arguments are
                        // evaluated left to right. The returned preview therefore reflects the
                        // bitmap before SaveImage rotates it in place.
                        return Tuple.Create(prin.ToBitmapImage(), SaveImage(MenuType.POLOCARD, type, prin));
                    }
                    else if (type == IMAGE_TYPE.EMAIL)
                    {
                        Bitmap email = Merge(i1f, i2f);
                        Cutter(email, true);
                        return Tuple.Create(email.ToBitmapImage(), SaveImage(MenuType.POLOCARD, type, email));
                    }
                    else
                        return null;
                }
            }
            catch (Exception ex)
            {
                Statics.LogHelper.Instance.Add(new LogModel { Type = LOG_TYPE.SYSTEM_ERROR, Message = ex.Message });
                return null;
            }
        }
        /// <summary>
        /// Lays three photos into a 600x1800 strip. The 500x533 slots sit at x = 50 and y = 70, 630
        /// and 1192, so they end at rows 603, 1163 and 1725. Expects at least three image paths.
        /// </summary>
        public static Tuple<BitmapImage, string> Fotoroll(IMAGE_TYPE type, List<string> images, string template)
        {
            try
            {
                Bitmap result;

                using (Bitmap t = new Bitmap(template))
                using (Bitmap rt = new Bitmap(600, 1800))
                {
                    using (Bitmap i1 = SetDimentation(images[0]))
                    using (Bitmap i1s = ScaleByWidth(i1, 500))
                    using (Bitmap i1f = CropCenter(i1s, 500, 533))
                        Stack(rt, i1f, 50, 70);

                    using (Bitmap i2 = SetDimentation(images[1]))
                    using (Bitmap i2s = ScaleByWidth(i2, 500))
                    using (Bitmap i2f = CropCenter(i2s, 500, 533))
                        Stack(rt, i2f, 50, 630);

                    using (Bitmap i3 = SetDimentation(images[2]))
                    using (Bitmap i3s = ScaleByWidth(i3, 500))
                    using (Bitmap i3f = CropCenter(i3s, 500, 533))
                        Stack(rt, i3f, 50, 1192);

                    // The template is stacked last over the whole strip, so the photos show only
                    // through its transparent areas.
                    Stack(rt, t, 0, 0);
                    Logo(rt, POSITION.BOTTON_CENTER);

                    if (type == IMAGE_TYPE.PREVIEW)
                        return Tuple.Create(rt.ToBitmapImage(), "");
                    else if (type == IMAGE_TYPE.EMAIL)
                        return Tuple.Create(rt.ToBitmapImage(), SaveImage(MenuType.FOTOROLL, type, rt));
                    else if (type == IMAGE_TYPE.PRINT)
                    {
                        // Printing places two copies of the strip side by side (1200x1800).
                        // Preview and email use a single strip.
                        result = Merge(rt, rt);
                        return Tuple.Create(result.ToBitmapImage(), SaveImage(MenuType.FOTOROLL, type, result));
                    }
                    else
                        return null;
                }
            }
            catch (Exception ex)
            {
                Statics.LogHelper.Instance.Add(new LogModel { Type = LOG_TYPE.SYSTEM_ERROR, Message = ex.Message });
                return null;
            }
        }
        /// <summary>
        /// Lays two 505x605 photos into a 600x1800 strip at y = 150 (ending at 755) and y = 764
        /// (ending at 1369). Printing doubles the strip side by side, as in Fotoroll.
        /// </summary>
        public static Tuple<BitmapImage, string> Filmark(IMAGE_TYPE type, List<string> images, string template)
        {
            try
            {
                Bitmap result;

                using (Bitmap t = new Bitmap(template))
                using (Bitmap rt = new Bitmap(600, 1800))
                {
                    using (Bitmap i1 = SetDimentation(images[0]))
                    using (Bitmap i1s = ScaleByWidth(i1, 505))
                    using (Bitmap i1f = CropCenter(i1s, 505, 605))
                        Stack(rt, i1f, 50, 150);

                    using (Bitmap i2 = SetDimentation(images[1]))
                    using (Bitmap i2s = ScaleByWidth(i2, 505))
                    using (Bitmap i2f = CropCenter(i2s, 505, 605))
                        Stack(rt, i2f, 50, 764);

                    Stack(rt, t, 0, 0);
                    Logo(rt, POSITION.BOTTON_CENTER);

                    if (type == IMAGE_TYPE.PREVIEW)
                        return Tuple.Create(rt.ToBitmapImage(), "");
                    else if (type == IMAGE_TYPE.PRINT)
                    {
                        result = Merge(rt, rt);
                        return Tuple.Create(result.ToBitmapImage(), SaveImage(MenuType.FILMARK, type, result));
                    }
                    else if (type == IMAGE_TYPE.EMAIL)
                        return Tuple.Create(rt.ToBitmapImage(), SaveImage(MenuType.FILMARK, type, rt));
                    else
                        return null;
                }
            }
            catch (Exception ex)
            {
                Statics.LogHelper.Instance.Add(new LogModel { Type = LOG_TYPE.SYSTEM_ERROR, Message = ex.Message });
                return null;
            }
        }
        /// <summary>
        /// Composes a 1800x1200 landscape card. One upright photo is 537x806 at (1200, 204), and
        /// two tilted photos come from Angle at -8° and +5°. Expects at least three image paths.
        /// </summary>
        public static Tuple<BitmapImage, string> Postcard(IMAGE_TYPE type, List<string> images, string template)
        {
            try
            {
                using (Bitmap t = new Bitmap(template))
                using (Bitmap r = new Bitmap(1800, 1200))
                {
                    using (Bitmap i1 = SetDimentation(images[0]))
                    using (Bitmap i1s = ScaleByWidth(i1, 537))
                    using (Bitmap i1f = CropCenter(i1s, 537, 806))
                        Stack(r, i1f, 1200, 204);

                    using (Bitmap i2 = SetDimentation(images[1]))
                    using (Bitmap i2s = ScaleByWidth(i2, 410))
                    using (Bitmap i2c = CropCenter(i2s, 410, 616))
                    using (Bitmap i2f = Angle(i2c, -8f))
                        Stack(r, i2f, 720, 90);

                    using (Bitmap i3 = SetDimentation(images[2]))
                    using (Bitmap i3s = ScaleByWidth(i3, 390))
                    using (Bitmap i3c = CropCenter(i3s, 390, 586))
                    using (Bitmap i3f = Angle(i3c, 5f))
                        Stack(r, i3f, 808, 542);

                    Stack(r, t, 0, 0);
                    Logo(r, POSITION.BOTTON_LEFT);
                    // The date is drawn with the font loaded from Const.Paths.PostcardFont by
                    // Text, 100 px in from the left and in the bottom-left corner.
                    Text(r, DateTime.Now.ToString("dd.MM.yyyy").ToUpper(), "Freehand521 BT", 50, 100, 0, POSITION.BOTTON_LEFT, 77, 79, 76);

                    if (type == IMAGE_TYPE.PREVIEW)
                        return Tuple.Create(r.ToBitmapImage(), "");
                    else if (type == IMAGE_TYPE.PRINT)
                        return Tuple.Create(r.ToBitmapImage(), SaveImage(MenuType.POSTCARD, type, r));
                    else if (type == IMAGE_TYPE.EMAIL)
                        return Tuple.Create(r.ToBitmapImage(), SaveImage(MenuType.POSTCARD, type, r));
                    else
                        return null;
                }
            }
            catch (Exception ex)
            {
                Statics.LogHelper.Instance.Add(new LogModel { Type = LOG_TYPE.SYSTEM_ERROR, Message = ex.Message });
                return null;
            }
        }
        /// <summary>
        /// Prints one photo as one, two or four copies; preview selects the cell size through
        /// PreviewSizes. Values other than 2 and 4 give a single 1200x1800 cell.
        /// </summary>
        public static Tuple<BitmapImage, string> Phone(IMAGE_TYPE type, string image, int preview = 1)
        {
            try
            {
                // The photo is scaled to the cell height and then cropped to the cell width. For
                // preview 1, a 3000x4000 image becomes 1350x1800 and loses 75 columns on each
                // side.
                using (Bitmap t = SetDimentation(image))
                using (Bitmap s = ScaleByHeight(t, PreviewSizes(preview).Item2))
                using (Bitmap c = CropCenter(s, PreviewSizes(preview).Item1, PreviewSizes(preview).Item2))
                {
                    // PreviewSizes is evaluated again at each use; every call returns the same
                    // pair for the same argument.
                    Bitmap r = WhitePaper(PreviewSizes(preview).Item1, PreviewSizes(preview).Item2);

                    using (Graphics g = Graphics.FromImage(r))
                    {
                        Rectangle rect = new Rectangle(0, 0, r.Width, r.Height);
                        g.FillRectangle(Brushes.White, rect);
                    }

                    using (Graphics GR = Graphics.FromImage(r))
                        GR.DrawImage(c, (r.Width / 2) - (c.Width / 2), (r.Height / 2) - (c.Height / 2), c.Width, c.Height);

                    if (preview == 2)
                    {
                        // With preview 2, two 900x1200 cells side by side give 1800x1200 before
                        // the rotation call.
                        r = Merge(r, r);
                        LazZiya.ImageResize.ImageRotation.RotateFlipImage(r, RotateFlipType.Rotate90FlipNone);
                    }
                    else if (preview == 4)
                    {
                        // With preview 4, two 600x900 cells side by side make 1200x900, and
                        // stacking that twice makes a 2x2 sheet of 1200x1800.
                        r = Merge(r, r);
                        r = Merge(r, r, true);
                    }

                    if (type == IMAGE_TYPE.PREVIEW)
                        return Tuple.Create(r.ToBitmapImage(), "");

                    // Every non-preview type, print or email, is saved, unlike the other layouts
                    // that return null for unknown types.
                    return Tuple.Create(r.ToBitmapImage(), SaveImage(MenuType.PHONE, type, r));
                }
            }
            catch (Exception ex)
            {
                Statics.LogHelper.Instance.Add(new LogModel { Type = LOG_TYPE.SYSTEM_ERROR, Message = ex.Message });
                return null;
            }
        }

        /// <summary>
        /// Fills a 1200x1800 page with one large photo (1123x1083 at 39,38) over two small ones
        /// (550x531 at x = 44 and 609, y = 1132). Expects at least three image paths.
        /// </summary>
        public static Tuple<BitmapImage, string> FreeOne(IMAGE_TYPE type, List<string> images, string template)
        {
            try
            {
                using (Bitmap t = new Bitmap(template))
                using (Bitmap r = new Bitmap(1200, 1800))
                {
                    using (Bitmap i1 = SetDimentation(images[0]))
                    using (Bitmap i1s = ScaleByWidth(i1, 1123))
                    using (Bitmap i1f = CropCenter(i1s, 1123, 1083))
                        Stack(r, i1f, 39, 38);

                    using (Bitmap i2 = SetDimentation(images[1]))
                    using (Bitmap i2s = ScaleByWidth(i2, 550))
                    using (Bitmap i2f = CropCenter(i2s, 550, 531))
                        Stack(r, i2f, 44, 1132);

                    using (Bitmap i3 = SetDimentation(images[2]))
                    using (Bitmap i3s = ScaleByWidth(i3, 550))
                    using (Bitmap i3f = CropCenter(i3s, 550, 531))
                        Stack(r, i3f, 609, 1132);

                    Stack(r, t, 0, 0);
                    // The logo is moved 40 px right of and 20 px lower than the default
                    // bottom-left inset.
                    Logo(r, POSITION.BOTTON_LEFT, 40, -20);

                    // The caption colour defaults to black and switches to white only when the
                    // template file name, without extension and ignoring case, is "a5".
                    byte red = 0;
                    byte green = 0;
                    byte blue = 0;
                    string filename = Path.GetFileNameWithoutExtension(template);
                    if (filename.ToLower() == "a5")
                    {
                        red = 255;
                        green = 255;
                        blue = 255;
                    }
                    // The two captions share the bottom-centre anchor; the x offsets of -300 and
                    // +35 place the tag to the left of centre and the date to the right.
                    Text(r, "#zennoza", "Trebuchet MS", 35, -300, -40, POSITION.BOTTON_CENTER, red, green, blue);
                    Text(r, DateTime.Now.ToString("dd.MM.yyyy"), "Trebuchet MS", 35, 35, -40, POSITION.BOTTON_CENTER, red, green, blue);

                    if (type == IMAGE_TYPE.PREVIEW)
                        return Tuple.Create(r.ToBitmapImage(), "");
                    else if (type == IMAGE_TYPE.EMAIL)
                        return Tuple.Create(r.ToBitmapImage(), SaveImage(MenuType.FREEONE, type, r));
                    else if (type == IMAGE_TYPE.PRINT)
                        return Tuple.Create(r.ToBitmapImage(), SaveImage(MenuType.FREEONE, type, r));
                    else
                        return null;
                }
            }
            catch (Exception ex)
            {
                Statics.LogHelper.Instance.Add(new LogModel { Type = LOG_TYPE.SYSTEM_ERROR, Message = ex.Message });
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Maps a copy count to the pixel size of one cell. 2 gives 900x1200, 4 gives 600x900, and
        /// any other value gives 1200x1800, which at the 300 dpi set in SaveImage is 4x6 inches.
        /// </summary>
        public static Tuple<int, int> PreviewSizes(int preview)
        {
            int x = 1200;
            int y = 1800;
            if (preview == 2)
            {
                x = 900;
                y = 1200;
            }
            if (preview == 4)
            {
                x = 600;
                y = 900;
            }

            return Tuple.Create(x, y);
        }
        /// <summary>
        /// Returns a fresh opaque white 24-bit bitmap. The clone lets the working bitmap be
        /// disposed while the caller owns an independent copy.
        /// </summary>
        public static Bitmap WhitePaper(int width, int height)
        {
            using (Bitmap r = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(r))
                {
                    Rectangle rect = new Rectangle(0, 0, width, height);
                    g.FillRectangle(Brushes.White, rect);
                }
                return (Bitmap)r.Clone();
            }
        }
        /// <summary>
        /// Writes bmp as a JPEG on white paper and returns the file path. It rotates bmp itself to
        /// portrait when it is wider than tall, so callers see that change.
        /// </summary>
        public static string SaveImage(MenuType menu, IMAGE_TYPE type, Bitmap bmp)
        {
            int x = 0;
            int y = 0;

            // Only print output gets the printer margin added to the paper size. With 14x28, a
            // 1200x1800 image lands on 1214x1828 paper.
            if (type == IMAGE_TYPE.PRINT)
            {
                x = PrinterMargin().Item1;
                y = PrinterMargin().Item2;
            }

            if (bmp.Width > bmp.Height)
                bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);

            using (Bitmap r = WhitePaper(bmp.Width + x, bmp.Height + y))
            {
                // At 300 dpi, pixel sizes map directly to print size; 1200x1800 pixels is 4x6
                // inches.
                r.SetResolution(300, 300);

                using (Graphics g = Graphics.FromImage(r))
                {
                    // One printer type offsets the image by both margins. The other offsets it
                    // only horizontally, leaving the extra 28 rows as white at the bottom. An
                    // unknown printer type draws nothing, leaving the paper blank.
                    switch (PrinterManager.Instance.PrinterType)
                    {
                        case PRINTER_TYPE.DNP:
                            g.DrawImage(bmp, new Rectangle(x, y, bmp.Width, bmp.Height));
                            break;
                        case PRINTER_TYPE.KODAK:
                            g.DrawImage(bmp, new Rectangle(x, 0, bmp.Width, bmp.Height));
                            break;
                    }
                }

                ImageCodecInfo jgpEncoder = GetEncoder(ImageFormat.Jpeg);
                Encoder myEncoder = Encoder.Quality;
                EncoderParameters myEncoderParameters = new EncoderParameters(1);

                EncoderParameter quality = null;
                // Print and preview are encoded at quality 100. Email is encoded at 50, except the
                // biometric menu, which keeps 100.
                if (type == IMAGE_TYPE.PRINT)
                    quality = new EncoderParameter(myEncoder, 100L);
                else if (type == IMAGE_TYPE.PREVIEW)
                    quality = new EncoderParameter(myEncoder, 100L);
                else
                {
                    if (menu == MenuType.BIOMETRIC)
                        quality = new EncoderParameter(myEncoder, 100L);
                    else
                        quality = new EncoderParameter(myEncoder, 50L);
                }
                myEncoderParameters.Param[0] = quality;

                // After padding, each printer type gets its own orientation: the first is forced
                // to portrait and the second to landscape.
                if (type == IMAGE_TYPE.PRINT)
                {
                    switch (PrinterManager.Instance.PrinterType)
                    {
                        case PRINTER_TYPE.DNP:
                            if (r.Width > r.Height) r.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            break;
                        case PRINTER_TYPE.KODAK:
                            if (r.Height > r.Width) r.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            break;
                    }
                }

                string email = string.Empty;
                // Email files get an "_Email" suffix. Polocard and postcard email images are
                // turned 270° into landscape.
                if (type == IMAGE_TYPE.EMAIL)
                {
                    email = "Email";
                    switch (menu)
                    {
                        case MenuType.POLOCARD:
                            if (r.Height > r.Width) r.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            break;
                        case MenuType.POSTCARD:
                            if (r.Height > r.Width) r.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            break;
                    }
                }
                string path = GetUniquePath(email);
                r.Save(path, jgpEncoder, myEncoderParameters);
                return path;
            }
        }
        /// <summary>
        /// Returns the extra width and height of paper added around print images. Both known
        /// printer types use 14 by 28, and any other type gets no margin.
        /// </summary>
        public static Tuple<int, int> PrinterMargin()
        {
            switch (PrinterManager.Instance.PrinterType)
            {
                case PRINTER_TYPE.DNP:
                    return Tuple.Create(14, 28);
                case PRINTER_TYPE.KODAK:
                    return Tuple.Create(14, 28);
            }
            return Tuple.Create(0, 0);
        }

        /// <summary>
        /// Converts a GDI+ bitmap to a WPF image through an in-memory PNG. With OnLoad, the pixels
        /// are read during EndInit, so disposing the stream afterwards is fine. Freeze makes the
        /// result read-only and usable from other threads.
        /// </summary>
        public static BitmapImage ToBitmapImage(this Bitmap bitmap)
        {
            using (var memory = new MemoryStream())
            {
                bitmap.Save(memory, ImageFormat.Png);
                memory.Position = 0;

                var bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = memory;
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();
                bitmapImage.Freeze();

                return bitmapImage;
            }
        }
        /// <summary>
        /// Downloads a file from the configured FTP host on port 21 into a new timestamped "_QR"
        /// file, and returns that local path. Network or login failures propagate to the caller as
        /// exceptions.
        /// </summary>
        public static string GetImageFromFTP(string filename)
        {
            string url = "ftp://" + Const.Paths.FTP + ":21/" + filename;
            string destinationPath = GetUniquePath("QR");

            bool useBinary = true;
            // UsePassive false selects active-mode FTP, so the server opens the data connection
            // back to this machine.
            bool usePassive = false;

            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(url);
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            request.KeepAlive = true;
            request.UsePassive = usePassive;
            request.UseBinary = useBinary;
            request.Credentials = new NetworkCredential(Const.Paths.FTPUser, Const.Paths.FTPPassword);

            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (StreamReader reader = new StreamReader(stream))
            using (FileStream fs = new FileStream(destinationPath, FileMode.Create))
            {
                long length = response.ContentLength;
                int bufferSize = 2048;
                int readCount;
                byte[] buffer = new byte[2048];

                // Copies the response in 2048-byte chunks until Read returns 0 at end of stream.
                readCount = stream.Read(buffer, 0, bufferSize);
                while (readCount > 0)
                {
                    fs.Write(buffer, 0, readCount);
                    readCount = stream.Read(buffer, 0, bufferSize);
                }
            }
            return destinationPath;
        }
        #region Encoder
        /// <summary>
        /// Finds a codec whose FormatID equals the format's Guid among those from GetImageDecoders,
        /// and returns null when none matches.
        /// </summary>
        public static ImageCodecInfo GetEncoder(ImageFormat format)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();
            foreach (var item in codecs)
            {
                if (item.FormatID == format.Guid)
                    return item;
            }
            return null;
        }
        #endregion

        #region Image utilities
        
        /// <summary>
        /// Builds a name like "dd-MM-yyyy-HH-mm-ss.jpg", or "..._info.jpg" when info is given, in
        /// the printed-log folder. It creates the folder if needed.
        /// </summary>
        public static string GetUniquePath(string info = "")
        {
            string path = string.Empty;
            if (string.IsNullOrEmpty(info))
                path = Path.Combine(Const.Paths.LogPrinterPrintedFolder, Path.GetFileName(DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss") + ".jpg"));
            else
                path = Path.Combine(Const.Paths.LogPrinterPrintedFolder, Path.GetFileName(DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss") + "_" + info + ".jpg"));

            // Two saves in the same second would collide, so an existing name gets a counter. For
            // example, "12-03-2024-10-00-00.jpg" becomes "..._0.jpg", then "..._1.jpg", and so on.
            if (File.Exists(path))
                path = GetUniqueFilename(Path.GetDirectoryName(path) + "\\" + Path.GetFileNameWithoutExtension(path) + "_", 0, Path.GetExtension(path));

            if (!Directory.Exists(Path.GetDirectoryName(path)))
                Directory.CreateDirectory(Path.GetDirectoryName(path));

            return path;
        }
        /// <summary>
        /// Tries prefix + counter + sufix, recursing with counter + 1 until the name does not
        /// exist, and returns the first free name.
        /// </summary>
        static string GetUniqueFilename(string prefix, int counter, string sufix)
        {
            string filename = prefix + counter + sufix;
            if (File.Exists(filename))
                return GetUniqueFilename(prefix, counter + 1, sufix);
            else
                return filename;
        }
        #endregion

        #region Bitmap utilities
        /// <summary>
        /// Draws a 5 px grey dashed guide through the middle of bmp: horizontal at half height by
        /// default, or vertical at half width when vertical is true.
        /// </summary>
        public static void Cutter(Bitmap bmp, bool vertical = false)
        {
            System.Drawing.Pen dashpen = new System.Drawing.Pen(System.Drawing.Color.Gray, 5);
            dashpen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            using (Graphics graph = Graphics.FromImage(bmp))
            {
                if (vertical)
                    graph.DrawLine(dashpen, bmp.Width / 2, 0, bmp.Width / 2, bmp.Height);
                else
                    graph.DrawLine(dashpen, 0, bmp.Height / 2, bmp.Width, bmp.Height / 2);
            }
        }

        /// <summary>
        /// Draws bold, opaque text at one of nine anchors, 10 px in from the relevant edges and
        /// shifted by the margins. Positions are computed from MeasureString of the text.
        /// </summary>
        public static void Text(Bitmap bmp, string text, string fontFamily, int fontsize, int margin_x, int margin_y, POSITION position, byte red, byte green, byte blue, bool vertical = false)
        {
            StringFormat drawformat = new StringFormat();
            // DirectionVertical turns the text sideways. On that path the measured width runs down
            // the image and the height runs across it, which is why the vertical branches swap
            // stringSize.Width and Height.
            if (vertical)
                drawformat.FormatFlags = StringFormatFlags.DirectionVertical;

            drawformat.Alignment = StringAlignment.Near;

            Font font = null;
            // This one family is loaded from the postcard font file into a private collection and
            // always drawn at size 50; the fontsize argument is not used on this branch.
            if (fontFamily == "Freehand521 BT")
            {
                PrivateFontCollection pf = new PrivateFontCollection();
                if (pf.Families.FirstOrDefault(f => f.Name == "Freehand521 BT") == null)
                    pf.AddFontFile(Const.Paths.PostcardFont);

                font = new Font(pf.Families[0], 50, System.Drawing.FontStyle.Bold);
            }
            else
                font = new Font(fontFamily, fontsize, System.Drawing.FontStyle.Bold);

            using (Graphics graph = Graphics.FromImage(bmp))
            {
                SizeF stringSize = graph.MeasureString(text, font);

                switch (position)
                {
                    case POSITION.TOP_LEFT:
                        graph.DrawString(text, font, new SolidBrush(System.Drawing.Color.FromArgb(255, red, green, blue)), new PointF(10 + margin_x, 10 + margin_y), drawformat);
                        break;
                    case POSITION.TOP_CENTER:
                        if (vertical)
                            graph.DrawString(text, font, new SolidBrush(System.Drawing.Color.FromArgb(255, red, green, blue)), new PointF((bmp.Width / 2) - (stringSize.Height / 2) + margin_x, 10 + margin_y), drawformat);
                        else
                            graph.DrawString(text, font, new SolidBrush(System.Drawing.Color.FromArgb(255, red, green, blue)), new PointF((bmp.Width / 2) - (stringSize.Width / 2) + margin_x, 10 + margin_y), drawformat);
                        break;
                    case POSITION.TOP_RIGHT:
                        if (vertical)
                            graph.DrawString(text, font, new SolidBrush(System.Drawing.Color.FromArgb(255, red, green, blue)), new PointF(bmp.Width - stringSize.Height - 10 + margin_x, 10 + margin_y), drawformat);
                        else
                            graph.DrawString(text, font, new SolidBrush(System.Drawing.Color.FromArgb(255, red, green, blue)), new PointF(bmp.Width - stringSize.Width - 10 + margin_x, 10 + margin_y), drawformat);
                        break;
                    case POSITION.CENTER_LEFT:
                        if (vertical)
                            graph.DrawString(text, font, new SolidBrush(System.Drawing.Color.FromArgb(255, red, green, blue)), new PointF(10 + margin_x, (bmp.Height / 2) - (stringSize.Width / 2) + margin_y), drawformat);
                        else
                            graph.DrawString(text, font, new SolidBrush(System.Drawing.Color.FromArgb(255, red, green, blue)), new PointF(10 + margin_x, (bmp.Height / 2) - (stringSize.Height / 2) + margin_y), drawformat);
                        break;
                    case POSITION.CENTER_CENTER:
                        if (vertical)
                            graph.DrawString(text, font, new SolidBrush(System.Drawing.Color.FromArgb(255, red, green, blue)), new PointF((bmp.Width / 2) - (stringSize.Height / 2) + margin_x, (bmp.Height / 2) - (stringSize.Width / 2) + margin_y), drawformat);
                        else
                            graph.DrawString(text, font, new SolidBrush(System.Drawing.Color.FromArgb(255, red, green, blue)), new PointF((bmp.Width / 2) - (stringSize.Width / 2) + margin_x, (bmp.Height / 2) - (stringSize.Height / 2) + margin_y), drawformat);
                        break;
                    case POSITION.CENTER_RIGHT:
                        if (vertical)
                            graph.DrawString(text, font, new SolidBrush(System.Drawing.Color.FromArgb(255, red, green, blue)), new PointF(bmp.Width - stringSize.Height - 10 + margin_x, (bmp.Height / 2) - (stringSize.Width / 2) + margin_y), drawformat);
                        else
                            graph.DrawString(text, font, new SolidBrush(System.Drawing.Color.FromArgb(255, red, green, blue)), new PointF(bmp.Width - stringSize.Width - 10 + margin_x, (bmp.Height / 2) - (stringSize.Height / 2) + margin_y), drawformat);
                        break;
                    case POSITION.BOTTON_LEFT:
                        if (vertical)
                            graph.DrawString(text, font, new SolidBrush(System.Drawing.Color.FromArgb(255, red, green, blue)), new PointF(10 + margin_x, bmp.Height - stringSize.Width - 10 + margin_y), drawformat);
                        else
                            graph.DrawString(text, font, new SolidBrush(System.Drawing.Color.FromArgb(255, red, green, blue)), new PointF(10 + margin_x, bmp.Height - stringSize.Height - 10 + margin_y), drawformat);
                        break;
                    case POSITION.BOTTON_CENTER:
                        if (vertical)
                            graph.DrawString(text, font, new SolidBrush(System.Drawing.Color.FromArgb(255, red, green, blue)), new PointF((bmp.Width / 2) - (stringSize.Height / 2) + margin_x, bmp.Height - stringSize.Width - 10 + margin_y), drawformat);
                        else
                            graph.DrawString(text, font, new SolidBrush(System.Drawing.Color.FromArgb(255, red, green, blue)), new PointF((bmp.Width / 2) - (stringSize.Width / 2) + margin_x, bmp.Height - stringSize.Height - 10 + margin_y), drawformat);
                        break;
                    case POSITION.BOTTON_RIGHT:
                        if (vertical)
                            graph.DrawString(text, font, new SolidBrush(System.Drawing.Color.FromArgb(255, red, green, blue)), new PointF(bmp.Width - stringSize.Height - 10 + margin_x, bmp.Height - stringSize.Width - 10 + margin_y), drawformat);
                        else
                            graph.DrawString(text, font, new SolidBrush(System.Drawing.Color.FromArgb(255, red, green, blue)), new PointF(bmp.Width - stringSize.Width - 10 + margin_x, bmp.Height - stringSize.Height - 10 + margin_y), drawformat);
                        break;
                }
            }
        }
        /// <summary>
        /// Paints the logo file from NavigationManager at its natural size, at one of nine anchors
        /// inset 10 px, plus the x and y offsets. An unlisted position draws it at (x, y).
        /// </summary>
        public static void Logo(Bitmap bmp, POSITION position, int x = 0, int y = 0)
        {
            using (Bitmap logo = new Bitmap(NavigationManager.Instance.Logo))
            {
                using (Graphics graph = Graphics.FromImage(bmp))
                {
                    switch (position)
                    {
                        case POSITION.TOP_LEFT:
                            graph.DrawImage(logo, 10 + x, 10 + y, logo.Width, logo.Height);
                            break;
                        case POSITION.TOP_CENTER:
                            graph.DrawImage(logo, (bmp.Width / 2) - (logo.Width / 2) + x, 10 + y, logo.Width, logo.Height);
                            break;
                        case POSITION.TOP_RIGHT:
                            graph.DrawImage(logo, bmp.Width - logo.Width - 10 + x, 10 + y, logo.Width, logo.Height);
                            break;
                        case POSITION.CENTER_LEFT:
                            graph.DrawImage(logo, 10 + x, (bmp.Height / 2) - (logo.Height / 2) + y, logo.Width, logo.Height);
                            break;
                        case POSITION.CENTER_CENTER:
                            graph.DrawImage(logo, (bmp.Width / 2) + x, (bmp.Height / 2) - (logo.Height / 2) + y, logo.Width, logo.Height);
                            break;
                        case POSITION.CENTER_RIGHT:
                            graph.DrawImage(logo, bmp.Width - logo.Width - 10 + x, (bmp.Height / 2) - (logo.Height / 2) + y, logo.Width, logo.Height);
                            break;
                        case POSITION.BOTTON_LEFT:
                            graph.DrawImage(logo, 10 + x, bmp.Height - logo.Height - 10 + y, logo.Width, logo.Height);
                            break;
                        case POSITION.BOTTON_CENTER:
                            graph.DrawImage(logo, (bmp.Width / 2) - (logo.Width / 2) + x, bmp.Height - logo.Height - 10 + y, logo.Width, logo.Height);
                            break;
                        case POSITION.BOTTON_RIGHT:
                            graph.DrawImage(logo, bmp.Width - logo.Width - 10 + x, bmp.Height - logo.Height - 10 + y, logo.Width, logo.Height);
                            break;
                        default:
                            graph.DrawImage(logo, x, y, logo.Width, logo.Height);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Paints upperside at its natural size with its top-left corner at (x, y) on underside.
        /// Transparent pixels in upperside leave underside visible.
        /// </summary>
        public static void Stack(Bitmap underside, Bitmap upperside, int x = 0, int y = 0)
        {
            using (Graphics graph = Graphics.FromImage(underside))
            {
                graph.DrawImage(upperside, x, y, upperside.Width, upperside.Height);
            }
        }

        /// <summary>
        /// Joins two bitmaps into a new one: side by side by default, or top to bottom when
        /// vertical is true. The new size is the sum along the join and bmp1's size across it.
        /// </summary>
        public static Bitmap Merge(Bitmap bmp1, Bitmap bmp2, bool vertical = false)
        {
            if (vertical)
            {
                using (Bitmap r = new Bitmap(bmp1.Width, bmp1.Height + bmp2.Height))
                {
                    using (Graphics g = Graphics.FromImage(r))
                    {
                        g.DrawImage(bmp1, 0, 0, bmp1.Width, bmp1.Height);
                        // The second image starts at the midpoint of the result, which matches the
                        // end of the first when both are the same size. For example, two 900x1200
                        // halves give 900x2400 with the second starting at y = 1200.
                        g.DrawImage(bmp2, 0, r.Height / 2, bmp2.Width, bmp2.Height);
                    }
                    return (Bitmap)r.Clone();
                }
            }
            else
            {
                using (Bitmap r = new Bitmap(bmp1.Width + bmp2.Width, bmp1.Height))
                {
                    using (Graphics g = Graphics.FromImage(r))
                    {
                        g.DrawImage(bmp1, 0, 0, bmp1.Width, bmp1.Height);
                        g.DrawImage(bmp2, r.Width / 2, 0, bmp2.Width, bmp2.Height);
                    }
                    return (Bitmap)r.Clone();
                }
            }
        }
        /// <summary>
        /// Returns a width x height window taken from the centre of bmp. For example, a 500x700
        /// source cropped to 500x533 starts at row 83, since (700 - 533) / 2 is 83 in integer
        /// division.
        /// </summary>
        public static Bitmap CropCenter(Bitmap bmp, int width, int height)
        {
            int cropX = (bmp.Width - width) / 2;
            int cropY = (bmp.Height - height) / 2;
            using (Bitmap r = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(r))
                {
                    g.DrawImage(bmp, new Rectangle(0, 0, width, height), cropX, cropY, width, height, GraphicsUnit.Pixel);
                }
                return (Bitmap)r.Clone();
            }
        }
        /// <summary>
        /// Resizes to the given height and keeps the aspect ratio, truncating the width. For
        /// example, 3000x4000 to height 1800 gives width 1350.
        /// </summary>
        public static Bitmap ScaleByHeight(Bitmap bmp, int height)
        {
            int width = (int)(bmp.Width * ((float)height / bmp.Height));
            using (Bitmap r = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(r))
                {
                    g.DrawImage(bmp, new Rectangle(0, 0, width, height));
                }
                return (Bitmap)r.Clone();
            }
        }
        /// <summary>
        /// Resizes to the given width and keeps the aspect ratio, truncating the height. For
        /// example, 3000x4000 to width 900 gives height 1200.
        /// </summary>
        public static Bitmap ScaleByWidth(Bitmap bmp, int width)
        {
            int height = (int)(bmp.Height * ((float)width / bmp.Width));
            using (Bitmap r = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(r))
                {
                    g.DrawImage(bmp, new Rectangle(0, 0, width, height));
                }

                return (Bitmap)r.Clone();
            }
        }
        /// <summary>
        /// Loads an image file and, if it is landscape, turns it 90° clockwise, so every layout
        /// starts from a portrait photo. The clone lets the file-backed bitmap be disposed, which
        /// releases the file.
        /// </summary>
        public static Bitmap SetDimentation(string path)
        {
            using (Bitmap r = new Bitmap(path))
            {
                if (r.Width > r.Height)
                    r.RotateFlip(RotateFlipType.Rotate90FlipNone);

                return (Bitmap)r.Clone();
            }
        }

        /// <summary>
        /// Rotates bmpSrc by theta degrees about its centre into a new bitmap sized to the rotated
        /// bounding box; the caller owns the result.
        /// </summary>
        public static Bitmap Angle(Bitmap bmpSrc, float theta)
        {
            Matrix mRotate = new Matrix();
            // The halves use integer division before float math, so odd sizes are off by half a
            // pixel.
            mRotate.Translate(bmpSrc.Width / -2, bmpSrc.Height / -2, MatrixOrder.Append);
            // Rotating about the origin after centring the image turns it about its own centre.
            mRotate.RotateAt(theta, new Point(0, 0), MatrixOrder.Append);
            using (GraphicsPath gp = new GraphicsPath())
            {
                // DrawImage with three points maps the upper-left, upper-right and lower-left
                // corners of the source, and the fourth corner is implied. Transforming these
                // three points therefore rotates the whole image.
                gp.AddPolygon(new Point[] { new Point(0, 0), new Point(bmpSrc.Width, 0), new Point(0, bmpSrc.Height) });
                gp.Transform(mRotate);
                PointF[] pts = gp.PathPoints;

                Rectangle bbox = boundingBox(bmpSrc, mRotate);

                Bitmap bmpDest = new Bitmap(bbox.Width, bbox.Height);
                using (Graphics gDest = Graphics.FromImage(bmpDest))
                {
                    Matrix mDest = new Matrix();
                    // The transformed points are centred on the origin, so moving the origin to
                    // the middle of the destination places the rotated image within its bounding
                    // box.
                    mDest.Translate(bmpDest.Width / 2, bmpDest.Height / 2, MatrixOrder.Append);
                    gDest.Transform = mDest;
                    gDest.DrawImage(bmpSrc, pts);
                    return bmpDest;
                }
            }
        }
        /// <summary>
        /// Transforms the image's four corners with matrix and returns the rounded box around them.
        /// For a bitmap, GetBounds in World units is (0, 0, width, height).
        /// </summary>
        private static Rectangle boundingBox(System.Drawing.Image img, Matrix matrix)
        {
            GraphicsUnit graphicsUnit = GraphicsUnit.World;
            RectangleF cBounds = img.GetBounds(ref graphicsUnit);

            Rectangle rect = Rectangle.Round(cBounds);
            Point[] points =
            {
                new Point(rect.Left, rect.Top),
                new Point(rect.Right, rect.Top),
                new Point(rect.Right, rect.Bottom),
                new Point(rect.Left, rect.Bottom),
            };
            GraphicsPath gp = new GraphicsPath(points, new byte[]
           {
                (byte)PathPointType.Start,
                (byte)PathPointType.Line,
                (byte)PathPointType.Line,
                (byte)PathPointType.Line
            });
            gp.Transform(matrix);
            return Rectangle.Round(gp.GetBounds());
        }

        /// <summary>
        /// Reads an image file and returns its bytes, re-encoded in the file's own format, as a
        /// Base64 string.
        /// </summary>
        public static string ConvertToBase64(string path)
        {
            using (System.Drawing.Image image = System.Drawing.Image.FromFile(path))
            {
                using (MemoryStream m = new MemoryStream())
                {
                    image.Save(m, image.RawFormat);
                    byte[] imageBytes = m.ToArray();
                    string base64String = Convert.ToBase64String(imageBytes);

                    return base64String;
                }
            }
        }
        /// <summary>
        /// Decodes Base64 into a Bitmap. The clone keeps the result usable after the backing stream
        /// is disposed, and invalid Base64 or image data throws.
        /// </summary>
        public static Bitmap Base64ToImage(string base64)
        {
            byte[] imageBytes = Convert.FromBase64String(base64);
            using (MemoryStream ms = new MemoryStream(imageBytes, 0, imageBytes.Length))
            {
                using (System.Drawing.Image returnImage = System.Drawing.Image.FromStream(ms, true))
                    return (Bitmap)returnImage.Clone();
            }
        }
        #endregion
    }
}
