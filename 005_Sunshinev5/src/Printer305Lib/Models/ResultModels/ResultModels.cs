using Printer305Lib.Enums;

namespace Printer305Lib.Models.ResultModels
{
    /// <summary>
    /// ErrorCode is the DLL's return value.
    /// </summary>
    public class EKResult
    {
        public ErrorCode ErrorCode { get; set; }
    }

    public class EKSearchPrintersResult : EKResult
    {
        /// <summary>
        /// Number of printers the search reported.
        /// </summary>
        public int PrinterCount { get; set; }
    }

    public class EKCheckPrinterResult : EKResult
    {
    }

    public class EKCheckPaperRemainResult : EKResult
    {
        /// <summary>
        /// Prints left on the loaded paper and ribbon.
        /// </summary>
        public uint restNum { get; set; }
    }

    public class EKGetTotalPrintCountResult : EKResult
    {
        /// <summary>
        /// Prints made over the printer's life.
        /// </summary>
        public uint pdwCount { get; set; }
    }

    public class EKSendImagePrintResult : EKResult
    {
    }
}
