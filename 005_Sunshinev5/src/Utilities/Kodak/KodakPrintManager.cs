/*
 * Prints an image file on a Kodak dye-sublimation printer through the EKHelper wrapper. PrintImage
 * re-encodes the file as an in-memory BMP and reads its two headers to find the pixel bytes. It
 * then builds a contrast table, a gamma table, printer parameters and image-effect parameters from
 * the private setting fields. It sends one band image per copy and calls EKPrintOutorClear(0) on
 * success and on failure alike. IdInfo must be set before printing, since its printerID and the
 * whole struct are used on every call.
 */
using ExeHelper;
using Printer305Lib.Converter;
using Printer305Lib.Helpers;
using Printer305Lib.Models;
using Printer305Lib.Models.ResultModels;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;

namespace Sunshine_v5.Utilities.Kodak
{
    #region Singleton
    /// <summary>
    /// Lazily created singleton: the constructor is private, so Instance is the only way in, and
    /// Lazy&lt;T&gt; in its default mode builds the object once even under concurrent first access.
    /// </summary>
    public sealed class KodakPrintManager : ViewModelBase
    {
        private static readonly Lazy<KodakPrintManager> lazy = new Lazy<KodakPrintManager>(() => new KodakPrintManager());

        private KodakPrintManager() { }

        public static KodakPrintManager Instance => lazy.Value;
        #endregion singleton

        #region Variables
        /// <summary>
        /// Print settings with fixed defaults and private setters. Apart from MultiCut (set by
        /// PrintImage) and NumJobId, nothing here assigns them, so these values drive every print.
        /// </summary>
        private short NumCopies { get; set; } = 1;
        private bool OverCoat { get; set; } = true;
        private bool IsGamma { get; set; } = true;
        private bool NegaPrint { get; set; } = false;
        private int PrintMode { get; set; } = 0;
        private int Gamma { get; set; } = 0;
        private int ColorTable { get; set; } = -1;
        private int Sharpness { get; set; } = -1;
        private int OverCoatMode { get; set; } = 0;
        private int MultiCut { get; set; } = 0;
        private int PaperSize { get; set; } = 0;
        private int NumJobId { get; set; } = 0;
        /// <summary>
        /// PrintImage reads printerID from this and passes the whole struct to each
        /// EKSendImagePrint, so it must be assigned first.
        /// </summary>
        public EKIDinfo IdInfo { get; set; }
        #endregion

        #region Print Functions
        /// <summary>
        /// Returns false and calls EKPrintOutorClear(0) on any exception and on a send the printer
        /// refuses. Both the image and the parameter structures are rebuilt on every call; the
        /// image is released at the end, so the file is not held.
        /// </summary>
        public bool PrintImage(string filePath, int copies, bool multicut)
        {
            Image img = null;
            try
            {
                Statics.LogHelper.Instance.SLog("Function: Kodak:PrintImage - Status: Start-" + filePath + "-" + copies + "-" + multicut);
                // The multicut flag becomes MultiCut 5 or 0, and SetPrinterParamData copies it
                // into PParam.multiCut.
                if (multicut) MultiCut = 5;
                else MultiCut = 0;

                Statics.LogHelper.Instance.SLog("Function: Kodak:PrintImage - Status: Setting Encoder Parameters");
                // One encoder parameter, quality 100, passed to the BMP save below.
                EncoderParameters ep = new EncoderParameters(1);
                EncoderParameter qualityParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                ep.Param[0] = qualityParam;
                Statics.LogHelper.Instance.SLog("Function: Kodak:PrintImage - Status: Reading Image");
                // Throws on a missing or unreadable file, which the catch turns into a false
                // result after clearing the printer.
                img = Image.FromFile(filePath);
                BITMAPFILEHEADER tBIMAPFILEHEADER;
                BITMAPINFOHEADER tBIMAPINFOHEADER;
                Byte[] b;
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    Statics.LogHelper.Instance.SLog("Function: Kodak:PrintImage - Status: Unknown Statment - 1 Start");
                    // Re-encoding any input format as BMP gives a fixed header layout that can be
                    // parsed. GetEncoderInfo finds the built-in GDI+ BMP encoder by MIME type.
                    img.Save(memoryStream, GetEncoderInfo("image/bmp"), ep);

                    // Save leaves the stream at its end, so it is rewound before the headers are
                    // parsed from offset 0.
                    memoryStream.Position = 0;

                    // Both readers share the stream position, so the info header is read right
                    // after the file header and the two reads must stay in this order.
                    tBIMAPFILEHEADER = CHelper.ByteToType<BITMAPFILEHEADER>(new BinaryReader(memoryStream));
                    tBIMAPINFOHEADER = CHelper.ByteToType<BITMAPINFOHEADER>(new BinaryReader(memoryStream));

                    // The buffer is bfSize long and the read starts at bfOffBits, so the pixel
                    // bytes land at the start of b. For example, a 24-bit 100x100 BMP has bfSize
                    // 30054 and bfOffBits 54, so 30000 bytes are read and the rest of b stays
                    // zero.
                    b = new Byte[tBIMAPFILEHEADER.bfSize];
                    memoryStream.Seek(tBIMAPFILEHEADER.bfOffBits, SeekOrigin.Begin);
                    memoryStream.Read(b, 0, (int)tBIMAPFILEHEADER.bfSize);
                    Statics.LogHelper.Instance.SLog("Function: Kodak:PrintImage - Status: Unknown Statment - 1 End");
                }

                EKContrastTable? tContTbl;
                EKGammaTable tGmaTbl;

                // tContTbl stays null unless NegaPrint is set, and a null table means no contrast
                // pointer is attached later.
                if (!GetContrastTable(out tContTbl))
                {
                    Statics.LogHelper.Instance.SLog("Function: Kodak:PrintImage - Status: Return 1");
                    return false;
                }

                if (!GetGammaTable(out tGmaTbl))
                {
                    Statics.LogHelper.Instance.SLog("Function: Kodak:PrintImage - Status: Return 2");
                    return false;
                }

                Statics.LogHelper.Instance.SLog("Function: Kodak:PrintImage - Status: SetPrinterParamData");
                EKPrinterParams PParam;
                // printCount is set to copies here but overwritten with 1 further down.
                SetPrinterParamData(IdInfo.printerID, out PParam, copies);

                Statics.LogHelper.Instance.SLog("Function: Kodak:PrintImage - Status: SetImageEffectParamsData");
                EKImageEffectParams IEParam;
                SetImageEffectParamsData(IdInfo.printerID, out IEParam, tContTbl, tGmaTbl);

                Statics.LogHelper.Instance.SLog("Function: Kodak:PrintImage - Status: Unknown Statement - 2");
                // GDI+ PixelFormat values keep the bits per pixel in bits 8–15; Format24bppRgb
                // gives 24. The value comes from the source image, not from the BMP copy.
                int bitcount = (((int)img.PixelFormat) & 0xff00) >> 8;
                // Rounds up to whole bytes, so 24 bits gives 3 and 1 bit gives 1.
                int bytesperpixel = (bitcount + 7) / 8;
                // Stride padded to a multiple of 4. For example, width 101 at 3 bytes per pixel is
                // 303 bytes, and (303+3)/4*4 = 304.
                int rowBytes = 4 * ((img.Width * bytesperpixel + 3) / 4);

                EKBandImageParams tConvBandImgParam = new EKBandImageParams();

                tConvBandImgParam.rowBytes = rowBytes;
                tConvBandImgParam.bounds = new RECT() { left = 0, top = 0, right = img.Width, bottom = img.Height };
                tConvBandImgParam.baseAddr = b.ByteArrayToIntPtr();

                // Each send prints one sheet, so the loop below produces the copies. Job ids
                // restart at 0 and rise by one per send: 0, 1, 2 and so on.
                PParam.printCount = 1;
                this.NumJobId = 0;

                Statics.LogHelper.Instance.SLog("Function: PrintImage - Status: Ready Printing");
                for (int i = 0; i < copies; i++)
                {
                    Statics.LogHelper.Instance.SLog("Function: PrintImage - Status: Printing");
                    // The first send that does not return Error_NoError clears the printer and
                    // stops the loop, so any remaining copies are not sent.
                    EKSendImagePrintResult nRetValue = EKHelper.EKSendImagePrint(PParam, tConvBandImgParam, IEParam, false, null, NumJobId, IdInfo);
                    NumJobId++;
                    if (nRetValue.ErrorCode != Printer305Lib.Enums.ErrorCode.Error_NoError)
                    {
                        Statics.LogHelper.Instance.SLog("Function: PrintImage - Status: Return 4 - " + nRetValue.ErrorCode);
                        EKHelper.EKPrintOutorClear(0);
                        return false;
                    }
                }

                Statics.LogHelper.Instance.SLog("Function: PrintImage - Status: EKPrintOutorClear");
                EKHelper.EKPrintOutorClear(0);
                Statics.LogHelper.Instance.SLog("Function: PrintImage - Status: Return 3");
                return true;
            }
            catch (Exception ex)
            {
                Statics.LogHelper.Instance.SLog("Function: PrintImage - Status: Exception - Information: " + ex.Message);
                EKHelper.EKPrintOutorClear(0);
                return false;
            }
            finally
            {
                img?.Dispose();
            }
        }

        /// <summary>
        /// Linear search of the installed GDI+ encoders by exact MIME string; returns null when
        /// none matches.
        /// </summary>
        private ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        /// <summary>
        /// PaperSize 1 selects A5; 0, 2 and every other value select the KG size.
        /// </summary>
        private void GetPaperSize(out POINTS outPaperSize)
        {
            switch (this.PaperSize)
            {
                case 0:
                    outPaperSize = EKHelper.paper_KG;
                    break;
                case 1:
                    outPaperSize = EKHelper.paper_A5;
                    break;
                case 2:
                    outPaperSize = EKHelper.paper_KG;
                    break;
                default:
                    outPaperSize = EKHelper.paper_KG;
                    break;
            }
        }

        /// <summary>
        /// flags1 bits are OR-ed in to mark which fields are being supplied: print count, overcoat
        /// and multicut. ver 103 matches the image-effect struct.
        /// </summary>
        private void SetPrinterParamData(Int16 printerID, out EKPrinterParams PParam, int copy)
        {
            PParam = new EKPrinterParams();
            PParam.ver = 103;
            PParam.sidePrint = 0;
            PParam.flags1 |= EKHelper.CPS1_PrintCount;
            PParam.printCount = (Int16)copy;
            GetPaperSize(out PParam.printPixel);
            PParam.flags1 |= EKHelper.CPS1_OverCoat;
            PParam.overCoat = Convert.ToInt16(this.OverCoat);
            PParam.flags1 |= EKHelper.CPS1_MultiCut;
            PParam.multiCut = (Int16)this.MultiCut;
            // Cut entire picture
            if (PParam.multiCut == 11)
            {
                PParam.multiCut = 65;
            }
            PParam.printOut = 0;
            PParam.inkSkip = 0;
        }

        /// <summary>
        /// Sets -1 on every numeric effect field and zero on every table pointer, as a baseline
        /// that SetImageEffectParamsData partly overrides.
        /// </summary>
        private void InitImageEffectParamsData(out EKImageEffectParams IEParam)
        {
            IEParam = new EKImageEffectParams();

            IEParam.ver = 103;
            IEParam.ColorTabel = -1;
            IEParam.DLLColorTabel = -1;
            IEParam.ContrastTabel = -1;
            IEParam.pContTbl = IntPtr.Zero;
            IEParam.sharpness0 = -1;
            IEParam.pSharpnessTbl = IntPtr.Zero;
            IEParam.sharpness1 = -1;
            IEParam.gamma = -1;
            IEParam.printMode = -1;
            IEParam.linesharpness = -1;
            IEParam.pGammaTbl = IntPtr.Zero;
            IEParam.overcoatMode = -1;
        }

        /// <summary>
        /// Starts from the -1 baseline and sets the colour table, sharpness, gamma, overcoat mode
        /// and print mode from the settings fields. Tables are copied into CoTaskMem blocks whose
        /// pointers are stored in IEParam.
        /// </summary>
        private void SetImageEffectParamsData(Int16 printerID, out EKImageEffectParams IEParam, EKContrastTable? pContTbl, EKGammaTable pGammaTbl)
        {
            // Initialize
            InitImageEffectParamsData(out IEParam);

            IEParam.ver = 103;
            IEParam.DLLColorTabel = (short)this.ColorTable;

            // Contrast data
            if (pContTbl != null)
            {
                // The nullable table is copied into unmanaged memory so the native side receives a
                // plain pointer.
                IntPtr iIntPtr = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(EKContrastTable)));
                System.Runtime.InteropServices.Marshal.StructureToPtr(pContTbl, iIntPtr, true);
                IEParam.pContTbl = iIntPtr;
            }
            IEParam.sharpness0 = (short)this.Sharpness;
            // With IsGamma, the gamma is Gamma offset from PGamma_1, so the default Gamma 0 gives
            // PGamma_1. Otherwise it stays -1.
            if (this.IsGamma)
                IEParam.gamma = (short)(this.Gamma + EKHelper.PGamma_1);
            else
                IEParam.gamma = -1;
            // The gamma table pointer is attached only when the computed gamma equals PGamma_5.
            if (EKHelper.PGamma_5 == IEParam.gamma)
            {
                IntPtr iIntPtr = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(EKContrastTable)));
                System.Runtime.InteropServices.Marshal.StructureToPtr(pGammaTbl, iIntPtr, true);
                IEParam.pGammaTbl = iIntPtr;
            }

            // 0 gives Standard, 1 Matte and 2 Matte2; any other value falls back to Standard.
            switch (this.OverCoatMode)
            {
                case 0:
                    IEParam.overcoatMode = EKHelper.POverCoat_Standard;
                    break;
                case 1:
                    IEParam.overcoatMode = EKHelper.POverCoat_Matte;
                    break;
                case 2:
                    IEParam.overcoatMode = EKHelper.POverCoat_Matte2;
                    break;
                default:
                    IEParam.overcoatMode = EKHelper.POverCoat_Standard;
                    break;
            }

            // Only 1 selects PPrintMode_5; every other value gives PPrintMode_1.
            switch (this.PrintMode)
            {
                case 1:
                    IEParam.printMode = EKHelper.PPrintMode_5;
                    break;
                default:
                    IEParam.printMode = EKHelper.PPrintMode_1;
                    break;
            }
        }

        /// <summary>
        /// Returns true in every case. With NegaPrint it builds an inverted ramp that is the same
        /// on all three channels (index 0 gives 255 and index 255 gives 0); otherwise the table is
        /// null.
        /// </summary>
        private bool GetContrastTable(out EKContrastTable? outCntTbl)
        {
            outCntTbl = null;
            EKContrastTable cntTbl = new EKContrastTable();

            if (this.NegaPrint)
            {
                cntTbl = new EKContrastTable();
                for (int i = 0; i < 256; i++)
                    cntTbl.b[i] = cntTbl.g[i] = cntTbl.r[i] = (byte)(0xff - i);

                outCntTbl = cntTbl;
            }
            return true;
        }

        /// <summary>
        /// True only when IsGamma is set and Gamma is exactly 4.
        /// </summary>
        private bool IsUseGammaTable()
        {
            if (this.IsGamma)
            {
                if (4 == this.Gamma)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Always returns true, with a newly constructed table whether or not a gamma table is
        /// used.
        /// </summary>
        private bool GetGammaTable(out EKGammaTable outGmaTbl)
        {
            outGmaTbl = new EKGammaTable();

            bool bIsUseGamma = IsUseGammaTable();
            if (!bIsUseGamma)
                return true;

            EKGammaTable gmaTbl = new EKGammaTable();
            outGmaTbl = gmaTbl;

            return true;
        }
        #endregion Print
    }
}
