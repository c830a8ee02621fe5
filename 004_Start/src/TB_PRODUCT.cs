/*
 * Holds one product row: an integer ID and four strings, sTextEn, sTextTr, sValue and sKey.
 */
namespace Start
{
    public partial class TB_PRODUCT
    {
        public int iProductID { get; set; }
        public string sTextEn { get; set; }
        public string sTextTr { get; set; }
        public string sValue { get; set; }
        public string sKey { get; set; }
    }
}
