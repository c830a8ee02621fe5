/*
 * Credit card accounting log row: device, selected menu byte, whole-number price with a currency
 * string, card number, terminal and batch strings, and both a long Unix time and a DateTime insert
 * date.
 */
namespace Start
{
    using System;
    
    public partial class TB_LOG_ACCOUNTING_CREDIT_CARD
    {
        public int iID { get; set; }
        public int iDeviceID { get; set; }
        public byte iSelectedMenu { get; set; }
        public int iPrice { get; set; }
        public string sCurrency { get; set; }
        public string sCardNo { get; set; }
        public string sTerminalId { get; set; }
        public string sBatchNo { get; set; }
        public long UnixTime { get; set; }
        public System.DateTime dInsertDate { get; set; }
    
        public virtual TB_DEVICE TB_DEVICE { get; set; }
    }
}
