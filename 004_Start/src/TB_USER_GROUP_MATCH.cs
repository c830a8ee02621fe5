/*
 * Links one user to one group by their IDs, with navigation properties to both rows.
 */
namespace Start
{
    public partial class TB_USER_GROUP_MATCH
    {
        public int iID { get; set; }
        public int iGroupID { get; set; }
        public int iUserID { get; set; }
    
        public virtual TB_GROUP TB_GROUP { get; set; }
        public virtual TB_USER TB_USER { get; set; }
    }
}
