/*
 * Freepass accounting log row with a Freepass string, a menu byte and both timestamps. It has no
 * device navigation.
 */
namespace Start
{
    using System;
    
    public partial class TB_LOG_ACCOUNTING_FREEPASS
    {
        public int iID { get; set; }
        public int iDeviceID { get; set; }
        public byte iSelectedMenu { get; set; }
        public string Freepass { get; set; }
        public long UnixTime { get; set; }
        public System.DateTime dInsertDate { get; set; }
    }
}
