/*
 * Per-device country row holding three int paper prices, linked back to its device through the
 * TB_DEVICE navigation.
 */
namespace Start
{
    public partial class TB_BIOMETRIC_COUNTRIES
    {
        public int iDeviceID { get; set; }
        public string Country { get; set; }
        public int Paper1Price { get; set; }
        public int Paper2Price { get; set; }
        public int Paper3Price { get; set; }
    
        public virtual TB_DEVICE TB_DEVICE { get; set; }
    }
}
