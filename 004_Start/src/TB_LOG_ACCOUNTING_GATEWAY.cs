/*
 * Gateway accounting log row with the same columns as the barcode log, linked to its device
 * through the TB_DEVICE navigation.
 */
namespace Start
{
    using System;
    
    public partial class TB_LOG_ACCOUNTING_GATEWAY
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
