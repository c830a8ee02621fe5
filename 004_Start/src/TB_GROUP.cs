/*
 * Named group that devices and users join through match rows. The constructor starts both match
 * collections empty, so rows can be added before the group is saved.
 */
namespace Start
{
    using System.Collections.Generic;
    
    public partial class TB_GROUP
    {
        public TB_GROUP()
        {
            this.TB_DEVICE_GROUP_MATCH = new HashSet<TB_DEVICE_GROUP_MATCH>();
            this.TB_USER_GROUP_MATCH = new HashSet<TB_USER_GROUP_MATCH>();
        }
    
        public int iID { get; set; }
        public string sGroup { get; set; }
    
        public virtual ICollection<TB_DEVICE_GROUP_MATCH> TB_DEVICE_GROUP_MATCH { get; set; }
        public virtual ICollection<TB_USER_GROUP_MATCH> TB_USER_GROUP_MATCH { get; set; }
    }
}
