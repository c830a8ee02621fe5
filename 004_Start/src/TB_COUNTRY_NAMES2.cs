/*
 * Country code with two name strings, sNameTr and sNameEn, and no navigation.
 */
namespace Start
{
    public partial class TB_COUNTRY_NAMES2
    {
        public string sCode { get; set; }
        public string sNameTr { get; set; }
        public string sNameEn { get; set; }
    }
}
