/*
 * Per-device document name, linked back to its device by navigation.
 */
namespace Start
{
    public partial class TB_BIOMETRIC_DOCUMENTS
    {
        public int iDeviceID { get; set; }
        public string Document { get; set; }
    
        public virtual TB_DEVICE TB_DEVICE { get; set; }
    }
}
