/*
 * Link row pairing one group and one device by id, with a navigation to each.
 */
namespace Start
{
    public partial class TB_DEVICE_GROUP_MATCH
    {
        public int iID { get; set; }
        public int iGroupID { get; set; }
        public int iDeviceID { get; set; }
    
        public virtual TB_DEVICE TB_DEVICE { get; set; }
        public virtual TB_GROUP TB_GROUP { get; set; }
    }
}
