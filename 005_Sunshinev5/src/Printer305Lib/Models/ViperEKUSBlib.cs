/*
 * Managed structs laid out sequentially to match the native structures exchanged with EKUSB.dll.
 * Field order, field types and Pack values fix each byte offset, so reordering or retyping a field
 * changes what native code reads. CharSet.Auto selects Unicode on Windows, which affects how the
 * string field is marshaled.
 */
using Sunshine_v5.Utilities;
using System;
using System.Runtime.InteropServices;


namespace Printer305Lib.Models
{
    #region "Defined Structure"

    /// <summary>
    /// With Pack = 1 there is no padding between fields. The two shorts occupy bytes 0 to 3, and
    /// the serial number string follows directly after them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct EKIDinfo
    {
        public short usbNo;
        public short printerID;

        /// <summary>
        /// For ByValTStr, SizeConst counts characters including the terminator, so at most 5
        /// characters survive marshaling and longer values are truncated.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
        public string serialNo;
        public short mediaType;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 2)]

    public struct EKPrinterParams
    {
        public int ver;                 //バージョン(今は１）
        public int flags1;              //フラグ
        public int reserved1;           //補正用
        public POINTS printPixel;       //プリント縦横ドット数
        public short sidePrint;         //片面:1 両面：2
        public short printCount;        //枚数
        public short overCoat;          //オーバーコートモード指定
        public short mirror;            //左右反転
        public short marginCut;         //余白カット指定
        public short multiCut;          //マルチカット
        public short multipanel;        //マルチパネル
        public short printOut;          //排出フラグ
        public short reserved4;         //補正用
        public short inkSkip;           //インク打点指定
    }


    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 2)]
    public struct EKBandImageParams
    {
        /// <summary>
        /// The memory at this address must remain valid and unmoved until the native call has
        /// finished. rowBytes gives the byte distance from one image row to the next.
        /// </summary>
        public IntPtr baseAddr;             //プリント用バッファ
        public int rowBytes;                //バッファの折り返しバイト数
        public RECT bounds;
    }


    /// <summary>
    /// Each channel holds 256 one-byte entries, one for each 8-bit input level. That makes the
    /// struct 768 bytes with no padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct EKContrastTable
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256, ArraySubType = UnmanagedType.I1)]
        public byte[] r;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256, ArraySubType = UnmanagedType.I1)]
        public byte[] g;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256, ArraySubType = UnmanagedType.I1)]
        public byte[] b;
    }

    /// <summary>
    /// Each channel holds 256 two-byte entries, so the struct is 1536 bytes under Pack = 1.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct EKGammaTable
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256, ArraySubType = UnmanagedType.I2)]
        public short[] r;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256, ArraySubType = UnmanagedType.I2)]
        public short[] g;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256, ArraySubType = UnmanagedType.I2)]
        public short[] b;
    }

    /// <summary>
    /// Pack = 2 aligns pointers to 2 bytes only. Tracing the offsets: ver sits at 0, the three
    /// shorts at 4, 6 and 8, and pContTbl starts at offset 10 without padding up to 8, on both
    /// 32-bit and 64-bit processes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 2)]
    public struct EKImageEffectParams
    {
        public int ver;                 //バージョン情報
        public short ColorTabel;              //カラーマッチングテーブル
        public short DLLColorTabel;         //使用予定無し(０固定)
        public short ContrastTabel;
        public IntPtr pContTbl;               //pContrastTabelの指定と同時に使用される        
        public short sharpness0;
        public IntPtr pSharpnessTbl;
        public short sharpness1;
        public short gamma;
        public short printMode;
        public short linesharpness;
        public IntPtr pGammaTbl;
        public short overcoatMode;

    }

    #endregion
}
