namespace Sunshine_v5.Models
{
    /// <summary>
    /// A phone-print layout choice. Type is the number of copies per sheet that
    /// ImageHelper.Phone and PreviewSizes take (1, 2 or 4).
    /// </summary>
    public class PreviewModel
    {
        public int Type { get; set; }
    }
}
