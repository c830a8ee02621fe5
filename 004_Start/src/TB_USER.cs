/*
 * Holds one user row with login fields, an optional expiry date and two byte flags, plus
 * navigation collections to its device match rows and group match rows.
 */
namespace Start
{
    using System;
    using System.Collections.Generic;
    
    public partial class TB_USER
    {
        /// <summary>
        /// Both collections start empty rather than null, so match rows can be added to a new user
        /// without creating the sets first.
        /// </summary>
        public TB_USER()
        {
            this.TB_USER_DEVICE_MATCH = new HashSet<TB_USER_DEVICE_MATCH>();
            this.TB_USER_GROUP_MATCH = new HashSet<TB_USER_GROUP_MATCH>();
        }
    
        public int iID { get; set; }
        public string sUsername { get; set; }
        public string sPassword { get; set; }
        public string sToken { get; set; }
        public Nullable<System.DateTime> dExpdate { get; set; }
        public byte isSuperuser { get; set; }
        public byte isBarcoder { get; set; }
    
        public virtual ICollection<TB_USER_DEVICE_MATCH> TB_USER_DEVICE_MATCH { get; set; }
        public virtual ICollection<TB_USER_GROUP_MATCH> TB_USER_GROUP_MATCH { get; set; }
    }
}
