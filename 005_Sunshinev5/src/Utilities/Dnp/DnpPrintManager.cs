using System;
using System.Drawing;
using System.Drawing.Printing;

namespace Sunshine_v5.Utilities.Dnp
{
    /// <summary>
    /// Prints through the Windows driver of the DS-RX1, found by name like PrinterManager's probe.
    /// </summary>
    public sealed class DnpPrintManager : ViewModelBase
    {
        private static readonly Lazy<DnpPrintManager> lazy = new Lazy<DnpPrintManager>(() => new DnpPrintManager());

        private DnpPrintManager() { }

        public static DnpPrintManager Instance => lazy.Value;

        /// <summary>
        /// The driver makes the copies. With cut set, the driver's 2x6 paper size (a 6x4 sheet cut
        /// in two) is chosen when it offers one. Returns false on any exception.
        /// </summary>
        public bool PrintImage(string filePath, int copies, bool cut)
        {
            try
            {
                Statics.LogHelper.Instance.SLog("Function: Dnp:PrintImage - Status: Start-" + filePath + "-" + copies + "-" + cut);
                string printerName = "DS-RX1";
                PortManager.GetPortName(ref printerName);

                using (Image img = Image.FromFile(filePath))
                using (PrintDocument document = new PrintDocument())
                {
                    document.PrinterSettings.PrinterName = printerName;
                    document.PrinterSettings.Copies = (short)copies;
                    document.DefaultPageSettings.Landscape = img.Width > img.Height;
                    if (cut)
                    {
                        foreach (PaperSize size in document.PrinterSettings.PaperSizes)
                        {
                            if (size.PaperName.Replace(" ", "").Contains("2x6"))
                            {
                                document.DefaultPageSettings.PaperSize = size;
                                break;
                            }
                        }
                    }
                    document.PrintPage += (s, e) =>
                    {
                        e.Graphics.DrawImage(img, e.PageBounds);
                        e.HasMorePages = false;
                    };
                    document.Print();
                }

                Statics.LogHelper.Instance.SLog("Function: Dnp:PrintImage - Status: End");
                return true;
            }
            catch (Exception ex)
            {
                Statics.LogHelper.Instance.SLog("Function: Dnp:PrintImage - Status: Exception - Information: " + ex.Message);
                return false;
            }
        }
    }
}
