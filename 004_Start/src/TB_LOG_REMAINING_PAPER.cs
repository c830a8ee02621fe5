/*
 * Paper count for a device with its update time, linked through the TB_DEVICE navigation.
 */
namespace Start
{
    using System;
    
    public partial class TB_LOG_REMAINING_PAPER
    {
        public int iID { get; set; }
        public int iDeviceID { get; set; }
        public int iPaperCount { get; set; }
        public System.DateTime dUpdateDate { get; set; }
    
        public virtual TB_DEVICE TB_DEVICE { get; set; }
    }
}
