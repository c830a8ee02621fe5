/*
 * Country row carrying four code strings, IdentyCode, PassportCode, VisaCode and VesCode, beside
 * its name.
 */
namespace Start
{
    public partial class TB_COUNTRIES
    {
        public int Id { get; set; }
        public string Country { get; set; }
        public string IdentyCode { get; set; }
        public string PassportCode { get; set; }
        public string VisaCode { get; set; }
        public string VesCode { get; set; }
    }
}
