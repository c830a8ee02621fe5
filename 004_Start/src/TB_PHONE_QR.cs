/*
 * Path string for a device, with a byte IsActive flag and an insert date but no device navigation.
 */
namespace Start
{
    using System;
    
    public partial class TB_PHONE_QR
    {
        public int Id { get; set; }
        public int DeviceId { get; set; }
        public string Path { get; set; }
        public byte IsActive { get; set; }
        public System.DateTime InsertDate { get; set; }
    }
}
