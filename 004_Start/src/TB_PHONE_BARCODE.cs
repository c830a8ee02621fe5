/*
 * Phone barcode with a whole-number price and insertion time.
 */
namespace Start
{
    using System;
    
    public partial class TB_PHONE_BARCODE
    {
        public int iID { get; set; }
        public string sBarcode { get; set; }
        public int iPrice { get; set; }
        public System.DateTime dInsertDate { get; set; }
    }
}
