/*
 * Path string tied to a user id and a device id.
 */
namespace Start
{
    public partial class TB_PHONE_QR_APP
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public int DeviceId { get; set; }
        public string Path { get; set; }
    }
}
