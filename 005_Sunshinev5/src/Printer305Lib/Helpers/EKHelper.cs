using Printer305Lib.Enums;
using Printer305Lib.Interops;
using Printer305Lib.Models;
using Printer305Lib.Models.ResultModels;
using System;
using System.Runtime.InteropServices;

namespace Printer305Lib.Helpers
{
    /// <summary>
    /// Calls into EKUSB.dll for the printer found by the last EKSearchPrinters: the status calls
    /// and EKPrintOutorClear address m_pidInfo, EKSendImagePrint the id it is given.
    /// </summary>
    public static class EKHelper
    {
        #region Constants
        // EKPrinterParams.flags1: one bit per field the DLL should take from the params.
        public const int CPS1_PrintCount = 0x0002;
        public const int CPS1_OverCoat = 0x0004;
        public const int CPS1_MultiCut = 0x0020;

        // EKImageEffectParams.gamma: PGamma_1 to PGamma_5 are consecutive, PGamma_5 uses the gamma table.
        public const short PGamma_1 = 1;
        public const short PGamma_5 = 5;

        // EKImageEffectParams.overcoatMode.
        public const short POverCoat_Standard = 0;
        public const short POverCoat_Matte = 1;
        public const short POverCoat_Matte2 = 2;

        // EKImageEffectParams.printMode.
        public const short PPrintMode_1 = 1;
        public const short PPrintMode_5 = 5;

        /// <summary>
        /// Dots of a 6x4 sheet (KG) and a 6x8 sheet (A5) at 300 dpi with bleed. The paper is 6
        /// inches across in both.
        /// </summary>
        public static readonly POINTS paper_KG = new POINTS(1844, 1240);
        public static readonly POINTS paper_A5 = new POINTS(1844, 2436);
        #endregion

        /// <summary>
        /// The printer found by EKSearchPrinters. A field, so it can be passed by ref.
        /// </summary>
        public static EKIDinfo m_pidInfo = new EKIDinfo();

        // Caller-allocated outputs of EKCheckPrinter and EKCheckPaperRemain, kept for the process life.
        private static readonly IntPtr m_pStInfo = Marshal.AllocHGlobal(256);
        private static readonly IntPtr m_pPaperRemain = Marshal.AllocHGlobal(256);

        public static void EKInit()
        {
            EKUSB.EKInit();
        }

        /// <summary>
        /// Room is given for one printer. A search that succeeds but finds none reports
        /// Error_DeviceNotFound.
        /// </summary>
        public static EKSearchPrintersResult EKSearchPrinters()
        {
            int sizeNeeded = 0;
            int infoNum = 0;
            ErrorCode code = (ErrorCode)EKUSB.EKSearchPrinters(ref m_pidInfo, Marshal.SizeOf(typeof(EKIDinfo)), ref sizeNeeded, ref infoNum);
            if (code == ErrorCode.Error_NoError && infoNum == 0) code = ErrorCode.Error_DeviceNotFound;
            return new EKSearchPrintersResult { ErrorCode = code, PrinterCount = infoNum };
        }

        public static EKCheckPrinterResult EKCheckPrinter()
        {
            return new EKCheckPrinterResult { ErrorCode = (ErrorCode)EKUSB.EKCheckPrinter(m_pStInfo, m_pidInfo) };
        }

        /// <summary>
        /// restNum is the first 32-bit value the DLL writes.
        /// </summary>
        public static EKCheckPaperRemainResult EKCheckPaperRemain()
        {
            Marshal.WriteInt32(m_pPaperRemain, 0);
            ErrorCode code = (ErrorCode)EKUSB.EKCheckPaperRemain(m_pPaperRemain, m_pidInfo);
            return new EKCheckPaperRemainResult { ErrorCode = code, restNum = (uint)Marshal.ReadInt32(m_pPaperRemain) };
        }

        public static EKGetTotalPrintCountResult EKGetTotalPrintCount()
        {
            uint count = 0;
            ErrorCode code = (ErrorCode)EKUSB.EKGetTotalPrintCount(ref count, m_pidInfo);
            return new EKGetTotalPrintCountResult { ErrorCode = code, pdwCount = count };
        }

        /// <summary>
        /// pfncb may be null. When given, the caller must keep the delegate alive until the job ends.
        /// </summary>
        public static EKSendImagePrintResult EKSendImagePrint(EKPrinterParams setP, EKBandImageParams pBandImage, EKImageEffectParams piep, bool memClear, PFNACBfunc pfncb, int nJid, EKIDinfo pIDInfo)
        {
            ErrorCode code = (ErrorCode)EKUSB.EKSendImagePrint(ref setP, ref pBandImage, ref piep, memClear, pfncb, nJid, ref pIDInfo);
            return new EKSendImagePrintResult { ErrorCode = code };
        }

        public static ErrorCode EKPrintOutorClear(short printOutflag)
        {
            return (ErrorCode)EKUSB.EKPrintOutorClear(printOutflag, m_pidInfo);
        }
    }
}
