/*
 * Holds one postcard barcode row: its ID, barcode text, price and insert time.
 */
using System;

namespace Start
{
    public partial class TB_POSTCARD_BARCODE
    {
        public int iID { get; set; }
        public string sBarcode { get; set; }
        public int iPrice { get; set; }
        public System.DateTime dInsertDate { get; set; }
    }
}
