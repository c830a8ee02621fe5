/*
 * Keyed text entry per product, with an optional language, a cover image string and a byte
 * published flag rather than a bool.
 */
namespace Start
{
    using System;
    
    public partial class TB_BLOG_TEXT
    {
        public int iID { get; set; }
        public string sKey { get; set; }
        public string sProduct { get; set; }
        public string sText { get; set; }
        public Nullable<int> language { get; set; }
        public string coverImage { get; set; }
        public byte published { get; set; }
    
        public virtual TB_LANGUAGES TB_LANGUAGES { get; set; }
    }
}
