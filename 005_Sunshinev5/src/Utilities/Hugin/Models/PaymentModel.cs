namespace Sunshine_v5.Utilities.Hugin.Models
{
    /// <summary>
    /// Fields read from the terminal's sale and confirmation replies. Hex-valued tags (BatchNo,
    /// StanNo, Date, Time, AcquirerId) keep their hex text; text tags are decoded to ASCII.
    /// </summary>
    public class PaymentModel
    {
        /// <summary>
        /// True only when PayResult is 0.
        /// </summary>
        public bool IsSuccess { get; set; }
        /// <summary>
        /// The DFEE29 result of the confirmation reply.
        /// </summary>
        public int PayResult { get; set; }
        public string Card { get; set; }
        public string TerminalId { get; set; }
        public string BatchNo { get; set; }
        public string StanNo { get; set; }
        public string AuthorizationCode { get; set; }
        public string Date { get; set; }
        public string Time { get; set; }
        public string ReferanceNo { get; set; }
        public string MerchantId { get; set; }
        public string AcquirerId { get; set; }
        public string PaymentType { get; set; }
        /// <summary>
        /// The FF8A7B confirmation frame as sent, in hex.
        /// </summary>
        public string Msg_FF8A7B { get; set; }
        /// <summary>
        /// The whole confirmation reply that carried DFEE29, in hex.
        /// </summary>
        public string Msg_DFEE29 { get; set; }
    }
}
