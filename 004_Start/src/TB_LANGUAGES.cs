/*
 * Language row with an id and code; blog texts, country names and documents each carry a
 * TB_LANGUAGES navigation back to it.
 */
namespace Start
{
    using System.Collections.Generic;
    
    public partial class TB_LANGUAGES
    {
        /// <summary>
        /// The empty HashSets let new related rows be added before the language is saved; EF adds
        /// loaded rows into them.
        /// </summary>
        public TB_LANGUAGES()
        {
            this.TB_BLOG_TEXT = new HashSet<TB_BLOG_TEXT>();
            this.TB_COUNTRY_NAMES = new HashSet<TB_COUNTRY_NAMES>();
            this.TB_DOCUMENTS = new HashSet<TB_DOCUMENTS>();
        }
    
        public int iID { get; set; }
        public string LanguageCode { get; set; }
    
        public virtual ICollection<TB_BLOG_TEXT> TB_BLOG_TEXT { get; set; }
        public virtual ICollection<TB_COUNTRY_NAMES> TB_COUNTRY_NAMES { get; set; }
        public virtual ICollection<TB_DOCUMENTS> TB_DOCUMENTS { get; set; }
    }
}
