// Stand-in for server.exe, the biometric photo server (face check, background removal, cropping), which can't be had here.
// It answers the kiosk's POST http://127.0.0.1:7000/velvalin_biometric (JSON ServerRequest in, JSON ServerResponse out):
// Status is true when Base64Captured decodes to a JPEG or PNG photo with a size in its header, and the
// photo goes back unchanged as Base64Captured, Base64FaceMesh and Base64Email. It runs until the process is killed.
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace Server
{
    class ServerRequest
    {
        public string Base64Captured { get; set; }
    }

    class ServerResponse
    {
        public bool Status { get; set; }
        public string Base64Captured { get; set; }
        public string Base64FaceMesh { get; set; }
        public string Base64Email { get; set; }
    }

    class Program
    {
        const string Prefix = "http://127.0.0.1:7000/";
        const string Endpoint = "/velvalin_biometric";

        static void Main()
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(Prefix);
            listener.Start();
            Console.WriteLine("server listening on " + Prefix.TrimEnd('/') + Endpoint);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try { Handle(context); }
                catch (Exception ex) { Console.Error.WriteLine(ex.Message); }
                finally { context.Response.Close(); }
            }
        }

        static void Handle(HttpListenerContext context)
        {
            if (context.Request.Url.AbsolutePath.TrimEnd('/') != Endpoint)
            {
                context.Response.StatusCode = 404;
                return;
            }
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding ?? Encoding.UTF8))
                body = reader.ReadToEnd();

            var response = new ServerResponse();
            string photo = null;
            try { photo = JsonConvert.DeserializeObject<ServerRequest>(body)?.Base64Captured; }
            catch (JsonException) { }
            string kind = Describe(photo);
            if (kind != null)
            {
                response.Status = true;
                response.Base64Captured = photo;
                response.Base64FaceMesh = photo;
                response.Base64Email = photo;
            }
            Console.WriteLine("velvalin_biometric: " + (kind ?? "no photo"));

            byte[] output = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(response));
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = output.Length;
            context.Response.OutputStream.Write(output, 0, output.Length);
        }

        /// <summary>
        /// "JPEG WxH" or "PNG WxH" when the base64 text decodes to such an image, otherwise null.
        /// </summary>
        static string Describe(string base64)
        {
            if (string.IsNullOrEmpty(base64))
                return null;
            byte[] b;
            try { b = Convert.FromBase64String(base64); }
            catch (FormatException) { return null; }

            // PNG: the 8-byte signature, then the IHDR chunk with width and height.
            byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            if (b.Length >= 24 && Starts(b, png) && Encoding.ASCII.GetString(b, 12, 4) == "IHDR")
            {
                int w = Int32(b, 16), h = Int32(b, 20);
                return w > 0 && h > 0 ? "PNG " + w + "x" + h : null;
            }

            // JPEG: SOI, then marker segments up to a start-of-frame, which holds height and width.
            if (b.Length < 4 || b[0] != 0xFF || b[1] != 0xD8)
                return null;
            int i = 2;
            while (i + 4 <= b.Length && b[i] == 0xFF)
            {
                byte marker = b[i + 1];
                int length = (b[i + 2] << 8) | b[i + 3];
                if (length < 2)
                    return null;
                bool sof = marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC;
                if (sof && i + 9 <= b.Length)
                {
                    int h = (b[i + 5] << 8) | b[i + 6], w = (b[i + 7] << 8) | b[i + 8];
                    return w > 0 && h > 0 ? "JPEG " + w + "x" + h : null;
                }
                i += 2 + length;
            }
            return null;
        }

        static bool Starts(byte[] b, byte[] prefix)
        {
            for (int i = 0; i < prefix.Length; i++)
                if (b[i] != prefix[i]) return false;
            return true;
        }

        static int Int32(byte[] b, int at)
        {
            return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3];
        }
    }
}
