/*
 * Document name with an optional language, linked to TB_LANGUAGES by navigation.
 */
namespace Start
{
    using System;
    
    public partial class TB_DOCUMENTS
    {
        public int Id { get; set; }
        public string Document { get; set; }
        public Nullable<int> language { get; set; }
    
        public virtual TB_LANGUAGES TB_LANGUAGES { get; set; }
    }
}
