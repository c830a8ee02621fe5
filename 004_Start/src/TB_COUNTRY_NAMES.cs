/*
 * Name for a country code; the nullable language lets a row exist with no language value.
 */
namespace Start
{
    using System;
    
    public partial class TB_COUNTRY_NAMES
    {
        public int iID { get; set; }
        public string sCode { get; set; }
        public string sName { get; set; }
        public Nullable<int> language { get; set; }
    
        public virtual TB_LANGUAGES TB_LANGUAGES { get; set; }
    }
}
