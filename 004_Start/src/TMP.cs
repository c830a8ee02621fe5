/*
 * Carries a single barcode string and nothing else.
 */
namespace Start
{
    public class TMP
    {
        public string sBarcode { get; set; }
    }
}
