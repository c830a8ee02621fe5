/*
 * Links one user to one device by their IDs, with navigation properties to both rows.
 */
namespace Start
{
    public partial class TB_USER_DEVICE_MATCH
    {
        public int iID { get; set; }
        public int iUserID { get; set; }
        public int iDeviceID { get; set; }
    
        public virtual TB_DEVICE TB_DEVICE { get; set; }
        public virtual TB_USER TB_USER { get; set; }
    }
}
