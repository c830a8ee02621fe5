/*
 * Money accounting log row: device, menu byte, whole-number price and currency string, with both a
 * long Unix time and a DateTime insert date.
 */
namespace Start
{
    using System;
    
    public partial class TB_LOG_ACCOUNTING_MONEY
    {
        public int iID { get; set; }
        public int iDeviceID { get; set; }
        public byte iSelectedMenu { get; set; }
        public int iPrice { get; set; }
        public string sCurrency { get; set; }
        public long UnixTime { get; set; }
        public System.DateTime dInsertDate { get; set; }
    
        public virtual TB_DEVICE TB_DEVICE { get; set; }
    }
}
