/*
 * Platform invoke declarations for the printer's native EKUSB.dll, together with the stdcall
 * delegate type that EKSendImagePrint receives as its callback. Most entry points return a uint
 * status code. Buffers passed as IntPtr must be allocated in unmanaged memory by the caller before
 * the call.
 */
using Printer305Lib.Models;
using System;
using System.Runtime.InteropServices;

namespace Printer305Lib.Interops
{
    /// <summary>
    /// The native side receives a function pointer to the delegate. The managed delegate instance
    /// must stay referenced for as long as native code may call it, or the garbage collector can
    /// reclaim it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void PFNACBfunc(int dwErr, short PrintFlag, short PrintUsbNo, int nJid, int CopyNumber);

    public static class EKUSB
    {
        /// <summary>
        /// Windows file paths are case-insensitive, so this path resolves to the same DLL as the
        /// other imports.
        /// </summary>
        [DllImport(@"Resources\DLLS\EKUSB.dll")]
        public static extern void EKInit();

        [DllImport(@"Resources\DLLs\EKUSB.dll")]
        public static extern uint EKSearchPrinters(ref EKIDinfo pIDInfo, int infoSize, ref int pSizeNeeded, ref int pinfoNum);

        /// <summary>
        /// This call and most of the others pass EKIDinfo by value, while EKSearchPrinters and
        /// EKSendImagePrint pass it by reference.
        /// </summary>
        [DllImport(@"Resources\DLLs\EKUSB.dll")]
        public static extern uint EKCheckPrinter(IntPtr pStInfo, EKIDinfo pIDInfo);

        /// <summary>
        /// UnmanagedType.Bool marshals memClear as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport(@"Resources\DLLs\EKUSB.dll")]
        public static extern uint EKSendImagePrint(ref EKPrinterParams setP, ref EKBandImageParams pBandImage, ref EKImageEffectParams piep, [MarshalAs(UnmanagedType.Bool)] bool memClear, PFNACBfunc pfncb, int nJid, ref EKIDinfo pIDInfo);

        [DllImport(@"Resources\DLLs\EKUSB.dll")]
        public static extern uint EKCheckPaperRemain(IntPtr pPaperRemain, EKIDinfo pIDInfo);

        [DllImport(@"Resources\DLLs\EKUSB.dll")]
        public static extern uint EKGetTotalPrintCount(ref uint pdwCount, EKIDinfo pIDInfo);

        [DllImport(@"Resources\DLLs\EKUSB.dll")]
        public static extern uint EKGetFWInfo(IntPtr pFWInfo, EKIDinfo pIDInfo);

        [DllImport(@"Resources\DLLs\EKUSB.dll")]
        public static extern uint EKGetMediaType(IntPtr pMType, EKIDinfo pIDInfo);

        [DllImport(@"Resources\DLLs\EKUSB.dll")]
        public static extern uint EKGetErrorHistory(EKErrorHistory pHistory, EKIDinfo pIDInfo);

        [DllImport(@"Resources\DLLs\EKUSB.dll")]
        public static extern uint EKPrintOutorClear(short printOutflag, EKIDinfo pIDInfo);

        [DllImport(@"Resources\DLLs\EKUSB.dll")]
        public static extern uint EKCheckInkSkip(IntPtr pInkSkip, EKIDinfo pIDInfo);

        [DllImport(@"Resources\DLLs\EKUSB.dll")]
        public static extern uint EKInkSkip(EKIDinfo pIDInfo);

        [DllImport(@"Resources\DLLs\EKUSB.dll")]
        public static extern uint EKPreHeat(EKIDinfo pIDInfo);
    }
}
