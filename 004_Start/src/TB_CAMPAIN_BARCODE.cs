/*
 * Barcode carrying a double Percent, its insertion time and an int isActive flag rather than a
 * bool.
 */
namespace Start
{
    using System;
    
    public partial class TB_CAMPAIN_BARCODE
    {
        public int Id { get; set; }
        public string sBarcode { get; set; }
        public double Percent { get; set; }
        public System.DateTime dInsertDate { get; set; }
        public int isActive { get; set; }
    }
}
