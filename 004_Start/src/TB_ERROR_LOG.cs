/*
 * Error text with its device id and creation time, but no device navigation.
 */
namespace Start
{
    using System;
    
    public partial class TB_ERROR_LOG
    {
        public int Id { get; set; }
        public int DeviceId { get; set; }
        public string Text { get; set; }
        public System.DateTime Created { get; set; }
    }
}
