/*
 * Server reply holding a status flag, a message, and base64 strings for the captured image, face
 * mesh and email content.
 */
namespace Sunshine_v5.Models.Server
{
    public class ServerResponse
    {
        public bool Status { get; set; }
        public string Message { get; set; }
        public string Base64Captured { get; set; }
        public string Base64FaceMesh { get; set; }
        public string Base64Email { get; set; }
    }
}
