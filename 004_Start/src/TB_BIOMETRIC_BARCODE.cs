/*
 * Entity for one stored barcode with a whole-number price and its insertion time.
 */
namespace Start
{
    using System;
    
    public partial class TB_BIOMETRIC_BARCODE
    {
        public int iID { get; set; }
        public string sBarcode { get; set; }
        public int iPrice { get; set; }
        public System.DateTime dInsertDate { get; set; }
    }
}
