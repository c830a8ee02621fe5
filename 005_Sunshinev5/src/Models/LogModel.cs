using Sunshine_v5.Enums;

namespace Sunshine_v5.Models
{
    /// <summary>
    /// One entry for LogHelper.Add. Suspend opens a popup over the kiosk, Telegram marks a fault
    /// the operator must be told about.
    /// </summary>
    public class LogModel
    {
        public LOG_TYPE Type { get; set; }
        public string Message { get; set; }
        public bool Telegram { get; set; }
        public bool Suspend { get; set; }
    }
}
