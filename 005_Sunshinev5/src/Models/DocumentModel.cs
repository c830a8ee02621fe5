namespace Sunshine_v5.Models
{
    /// <summary>
    /// A biometric document built from a file named "index-code". DecupeCode is read from the
    /// DEKUPE section when the document is selected.
    /// </summary>
    public class DocumentModel
    {
        public string DocumentCode { get; set; }
        public int Index { get; set; }
        public string Image { get; set; }
        public string DecupeCode { get; set; }
    }
}
