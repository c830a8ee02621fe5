namespace Sunshine_v5.Models
{
    /// <summary>
    /// A biometric country built from a flag file named "index-code"; Image is the file's path.
    /// </summary>
    public class CountryModel
    {
        public string CountryCode { get; set; }
        public int Index { get; set; }
        public string Image { get; set; }
    }
}
