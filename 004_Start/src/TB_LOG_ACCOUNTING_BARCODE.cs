/*
 * Accounting log row for a code on a device. It holds the selected menu as a byte (0 to 255), the
 * code, and both a long Unix time and a DateTime insert date.
 */
namespace Start
{
    using System;
    
    public partial class TB_LOG_ACCOUNTING_BARCODE
    {
        public int iID { get; set; }
        public int iDeviceID { get; set; }
        public byte iSelectedMenu { get; set; }
        public string sCode { get; set; }
        public long UnixTime { get; set; }
        public System.DateTime dInsertDate { get; set; }
    
        public virtual TB_DEVICE TB_DEVICE { get; set; }
    }
}
