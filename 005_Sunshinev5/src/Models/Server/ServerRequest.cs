/*
 * Property bag for a request to the server, carrying a model name, a captured image and a logo as
 * base64 strings, plus Param1 to Param4, DecupeCode and a description.
 */
namespace Sunshine_v5.Models.Server
{
    public class ServerRequest
    {
        public string Model { get; set; }
        public string Base64Captured { get; set; }
        public string Param1 { get; set; }
        public string Param2 { get; set; }
        public string Param3 { get; set; }
        public string Param4 { get; set; }
        public string DecupeCode { get; set; }
        public string Description { get; set; }
        public string Base64Logo { get; set; }
    }
}
