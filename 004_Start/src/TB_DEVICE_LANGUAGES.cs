/*
 * One language code attached to a device, with its device navigation.
 */
namespace Start
{
    public partial class TB_DEVICE_LANGUAGES
    {
        public int iDeviceID { get; set; }
        public string LanguageCode { get; set; }
    
        public virtual TB_DEVICE TB_DEVICE { get; set; }
    }
}
