/*
 * Funny barcode with a whole-number price and insertion time, like the other barcode tables.
 */
namespace Start
{
    using System;
    
    public partial class TB_FUNNY_BARCODE
    {
        public int iID { get; set; }
        public string sBarcode { get; set; }
        public int iPrice { get; set; }
        public System.DateTime dInsertDate { get; set; }
    }
}
