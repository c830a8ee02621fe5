/*
 * Plain data shapes that Json.NET maps to and from service JSON, with JsonProperty giving each
 * field's name on the wire.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Sunshine_v5.Services
{
    public class CheckBarcodeResponse
    {

        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }
    }

    public class CheckBarcodeRequest
    {

        /// <summary>
        /// Carries no JsonProperty, so Json.NET writes it under its own lowercase property name,
        /// barcode.
        /// </summary>
        public string barcode { get; set; }
    }

    public class CSRFResponse
    {
        [JsonProperty("csrf_token")]
        public string csrf_token { get; set; }
    }

    public class NewAPIResponse
    {
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("validationMessages")]
        public List<string> ValidationMessages { get; set; }

        [JsonProperty("errorMessage")]
        public List<string> ErrorMessages { get; set; }

        [JsonProperty("data")]
        public object Data { get; set; }
    }

    public class Response
    {
        [JsonProperty("isSuccess")]
        public bool IsSuccess { get; set; }

        /// <summary>
        /// Code and Message are typed as object, so a string, a number or a nested object in the
        /// reply all deserialize without error.
        /// </summary>
        [JsonProperty("code")]
        public object Code { get; set; }

        [JsonProperty("message")]
        public object Message { get; set; }

        [JsonProperty("data")]
        public Data Data { get; set; }
    }

    /// <summary>
    /// Nested under "data" in Response, and only its "result" flag is read into the model.
    /// </summary>
    public class Data
    {
        [JsonProperty("result")]
        public bool Result { get; set; }
    }
}
