namespace Sunshine_v5.Utilities.Hugin.Models
{
    public class ExceptionModel
    {
        /// <summary>
        /// The exception's message.
        /// </summary>
        public string Exception { get; set; }
    }
}
