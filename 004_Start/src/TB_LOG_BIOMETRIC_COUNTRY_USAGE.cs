/*
 * Log row for a country on a device, with both timestamps and no device navigation.
 */
namespace Start
{
    using System;
    
    public partial class TB_LOG_BIOMETRIC_COUNTRY_USAGE
    {
        public int iID { get; set; }
        public int iDeviceID { get; set; }
        public string Country { get; set; }
        public long UnixTime { get; set; }
        public System.DateTime dInsertDate { get; set; }
    }
}
