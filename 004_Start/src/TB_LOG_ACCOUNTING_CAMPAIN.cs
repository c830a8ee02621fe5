/*
 * Same columns as the barcode accounting log but with no TB_DEVICE navigation, so device data has
 * to be joined on iDeviceID.
 */
namespace Start
{
    using System;
    
    public partial class TB_LOG_ACCOUNTING_CAMPAIN
    {
        public int iID { get; set; }
        public int iDeviceID { get; set; }
        public byte iSelectedMenu { get; set; }
        public string sCode { get; set; }
        public long UnixTime { get; set; }
        public System.DateTime dInsertDate { get; set; }
    }
}
