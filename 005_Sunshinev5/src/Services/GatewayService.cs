/*
 * Decides whether a scanned document barcode may open the gate by asking a remote validation
 * service, and returns true only when that service approves it. CheckBarcode first checks
 * connectivity through WifiManager. It then reads a per-menu gateway type from the AYARLAR
 * settings section, and that number picks one of four HTTP request styles, each with its own
 * response model. Three styles wrap the call in Polly retry and timeout policies, while type 3
 * posts JSON once and, on approval, writes the returned country code and a DEKUPE setting into
 * shared manager state. Every failure path, exceptions included, logs through LogHelper and ends
 * in false.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Sunshine_v5.Statics;
using Sunshine_v5.Models;
using Sunshine_v5.Enums;
using Polly;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using Const;
using System.Text;
using Newtonsoft.Json;
using Sunshine_v5.Managers;

namespace Sunshine_v5.Services
{
    /// <summary>
    /// Stateless holder for the gate check; all state it reads or writes lives in the singleton
    /// managers and Setting.
    /// </summary>
    public static class GatewayService
    {
        /// <summary>
        /// Numarataör okuttuktan sonra geçidi açabilmek için gerekli olan gateway isteğini gerçekleştirir.
        /// </summary>
        /// <param name="barcode">Numaratörden okutulan belgenin barkodu</param>
        public static async Task<bool> CheckBarcode(string barcode)
        {
            // The outer try turns any exception into a SYSTEM_ERROR log and a false result, so
            // callers only ever see true or false.
            try
            {
                // Offline is handled before any gateway type is read, so no request is attempted
                // and the user-facing text is chosen by menu type instead.
                if (!WifiManager.Instance.CheckInternet())
                {
                    // Stays empty for any menu type the switch below does not list, and the log
                    // entry is then written with an empty message.
                    string notConnectedText = string.Empty;
                    MenuType menuType = MenuManager.Instance.SelectedMenu.Type;

                    // The offline message is chosen from SelectedMenu.Type, whereas the gateway
                    // type below is chosen by comparing SelectedMenu.Id against the enum's numeric
                    // values.
                    switch (menuType)
                    {
                        case MenuType.POLOCARD:
                            notConnectedText = LanguageManager.Instance.SelectedLanguage.Context.FunnyNotConnected;
                            break;

                        case MenuType.BIOMETRIC:
                            notConnectedText = LanguageManager.Instance.SelectedLanguage.Context.BiometricNotConnected;
                            break;

                        case MenuType.PHONE:
                            notConnectedText = LanguageManager.Instance.SelectedLanguage.Context.PhoneNotConnected;
                            break;

                        case MenuType.FOTOROLL:
                            notConnectedText = LanguageManager.Instance.SelectedLanguage.Context.FotorollNotConnected;
                            break;

                        // FILMARK, POSTCARD and FREEONE reuse the Fotoroll not-connected text
                        // rather than having their own.
                        case MenuType.FILMARK:
                            notConnectedText = LanguageManager.Instance.SelectedLanguage.Context.FotorollNotConnected;
                            break;

                        case MenuType.POSTCARD:
                            notConnectedText = LanguageManager.Instance.SelectedLanguage.Context.FotorollNotConnected;
                            break;

                        case MenuType.FREEONE:
                            notConnectedText = LanguageManager.Instance.SelectedLanguage.Context.FotorollNotConnected;
                            break;
                    }

                    // Telegram is set to false and Suspend to true only on this offline entry; the
                    // gateway error entries further down leave both at their defaults.
                    LogHelper.Instance.Add(new LogModel
                    {
                        Type = LOG_TYPE.GATEWAY_ERROR,
                        Message = notConnectedText,
                        Telegram = false,
                        Suspend = true
                    });

                    // Returns before any settings lookup, so an offline kiosk never produces a
                    // GATEWAY_ACCOUNTING entry.
                    return false;
                }

                // Stays 0 when the selected menu Id matches none of the six checks below, and 0
                // falls through to the final else, which returns false without logging.
                int gateway_type = 0; //1: 3fc10, 2: sap

                // The checks are separate ifs, not else-ifs, so each one is evaluated. A null
                // setting converts to 0 and denies silently, while non-numeric text throws
                // FormatException into the outer catch.
                if (MenuManager.Instance.SelectedMenu.Id == (int)MenuType.POLOCARD) gateway_type = Convert.ToInt32(Setting.Instance.GetValue("Funny_Gateway_Type", "AYARLAR"));
                if (MenuManager.Instance.SelectedMenu.Id == (int)MenuType.BIOMETRIC) gateway_type = Convert.ToInt32(Setting.Instance.GetValue("Bio_Gateway_Type", "AYARLAR"));
                if (MenuManager.Instance.SelectedMenu.Id == (int)MenuType.PHONE) gateway_type = Convert.ToInt32(Setting.Instance.GetValue("Phone_Gateway_Type", "AYARLAR"));
                if (MenuManager.Instance.SelectedMenu.Id == (int)MenuType.FOTOROLL) gateway_type = Convert.ToInt32(Setting.Instance.GetValue("Fotoroll_Gateway_Type", "AYARLAR"));
                if (MenuManager.Instance.SelectedMenu.Id == (int)MenuType.FILMARK) gateway_type = Convert.ToInt32(Setting.Instance.GetValue("Filmark_Gateway_Type", "AYARLAR"));
                if (MenuManager.Instance.SelectedMenu.Id == (int)MenuType.POSTCARD) gateway_type = Convert.ToInt32(Setting.Instance.GetValue("Postcard_Gateway_Type", "AYARLAR"));

                // Type 1 sends a GET to a primary host with a token header and, only if that
                // request times out, repeats it once against a second host.
                if (gateway_type == 1) //3fc10 api check
                {
                    // Each call creates a new client; the same instance and its headers are reused
                    // for the fallback request below.
                    var httpClient = new HttpClient();
                    // Retries only on HttpRequestException, up to 3 more times with a fixed
                    // 2-second wait, so at most 4 attempts. A timeout is not in this handled set,
                    // so it ends the execution without any retry.
                    var retryPolicy = Policy.Handle<HttpRequestException>().WaitAndRetryAsync(3, retryAttempt => TimeSpan.FromSeconds(2));
                    // Polly's default optimistic timeout, which cancels through the token passed
                    // into GetAsync below.
                    var timeoutPolicy = Policy.TimeoutAsync(10); //10 seconds
                    // The retry policy is outermost, so the 10-second limit applies to each
                    // attempt separately. Worst case for repeated connection errors is 4 × 10 s
                    // plus 3 × 2 s waits, 46 seconds.
                    var policyWrap = Policy.WrapAsync(retryPolicy, timeoutPolicy);

                    httpClient.DefaultRequestHeaders.Add("Accept", "application/json");
                    httpClient.DefaultRequestHeaders.Add("xtoken", "<XTOKEN>");
                    // The correlation id is generated once per call, so the fallback request
                    // carries the same value as the first.
                    httpClient.DefaultRequestHeaders.Add("correlationId", Guid.NewGuid().ToString());

                    // ExecuteAndCaptureAsync does not throw on failure; it returns a PolicyResult
                    // whose Result is null and whose FinalException holds the last error. A
                    // non-2xx HTTP status is not an exception here and still reaches
                    // deserialization.
                    var policyResult = await policyWrap.ExecuteAndCaptureAsync(ct => httpClient.GetAsync("https://10.31.61.249/api/Public/ValidatePhotoBooth/" + barcode, ct), CancellationToken.None);

                    // Only a timeout triggers the fallback host; a request that failed with
                    // HttpRequestException after all retries goes straight to the null check
                    // below.
                    if (policyResult.Outcome == OutcomeType.Failure && policyResult.FinalException is Polly.Timeout.TimeoutRejectedException)
                    {
                        LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.GATEWAY_ERROR, Message = "Response: 10.31.61.249 Timeout" });

                        // Policies are rebuilt before the second attempt, giving the fallback host
                        // its own fresh 4-attempt, 10-second-per-attempt budget.
                        timeoutPolicy = Policy.TimeoutAsync(10); //10 seconds
                        retryPolicy = Policy.Handle<HttpRequestException>().WaitAndRetryAsync(3, retryAttempt => TimeSpan.FromSeconds(2));
                        policyWrap = Policy.WrapAsync(retryPolicy, timeoutPolicy);

                        // Overwrites policyResult, so from here on only the fallback outcome is
                        // inspected.
                        policyResult = await policyWrap.ExecuteAndCaptureAsync(ct => httpClient.GetAsync("https://203.0.113.10/api/Public/ValidatePhotoBooth/" + barcode, ct), CancellationToken.None);

                        // A second timeout is only logged; the null Result it leaves behind is
                        // what makes the check below return false.
                        if (policyResult.Outcome == OutcomeType.Failure && policyResult.FinalException is Polly.Timeout.TimeoutRejectedException)
                        {
                            LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.GATEWAY_ERROR, Message = "Response: 203.0.113.10 Timeout" });
                        }
                    }

                    // Catches every capture failure, timeout or exhausted retries, under one
                    // generic message.
                    if (policyResult == null || policyResult.Result == null)
                    {
                        LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.GATEWAY_ERROR, Message = "Response: Api bağlantıları kurulamadı" });
                        return false;
                    }

                    // The body is read whatever the HTTP status, so an error page that is not
                    // valid JSON makes DeserializeObject throw into the outer catch.
                    var content = await policyResult.Result.Content.ReadAsStringAsync();
                    Response response = JsonConvert.DeserializeObject<Response>(content);

                    if (response != null)
                    {
                        // Approval needs both the envelope flag IsSuccess and the inner
                        // Data.Result to be true. A body without a Data object throws when
                        // Data.Result is read and ends in the outer catch.
                        if (response.IsSuccess)
                        {
                            if (response.Data.Result)
                            {
                                // Accounting entry format is barcode then menu Id, separated by a
                                // semicolon; barcode "ABC123" on menu Id 2 gives "ABC123;2".
                                LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.GATEWAY_ACCOUNTING, Message = $"{barcode};{MenuManager.Instance.SelectedMenu.Id.ToString()}" });

                                // Biometric usage is recorded with the currently selected country
                                // code, in addition to the accounting entry.
                                if (MenuManager.Instance.SelectedMenu.Type == MenuType.BIOMETRIC)
                                {
                                    LogHelper.Instance.Add(new LogModel()
                                    {
                                        Type = LOG_TYPE.BIOMETRIC_USAGE,
                                        Message = CountryManager.Instance.SelectedCountry.CountryCode
                                    });
                                }
                                return true;
                            }
                            else
                            {
                                LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.GATEWAY_ERROR, Message = "Result.data success degildi. Gecise izin verilmedi, Code:" + barcode });
                                return false;
                            }
                        }
                        else
                        {
                            LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.GATEWAY_ERROR, Message = "Result success degildi. Gecise izin verilmedi, Code:" + barcode });
                            return false;
                        }
                    }
                    else
                    {
                        LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.GATEWAY_ERROR, Message = "Result null döndü ve geçişe izin verilmedi, Code:" + barcode });
                        return false;
                    }
                }
                else if(gateway_type == 2) //sap api check
                {
                    // Type 2 is a single-host GET with only an Accept header. It has no fallback
                    // and no timeout-specific log, so a timeout ends in the generic null-Result
                    // message.
                    var httpClient = new HttpClient();
                    var retryPolicy = Policy.Handle<HttpRequestException>().WaitAndRetryAsync(3, retryAttempt => TimeSpan.FromSeconds(2));
                    var timeoutPolicy = Policy.TimeoutAsync(10); //10 seconds
                    var policyWrap = Policy.WrapAsync(retryPolicy, timeoutPolicy);

                    httpClient.DefaultRequestHeaders.Add("Accept", "application/json");

                    // The barcode is appended to the query string as is, without URL encoding.
                    var policyResult = await policyWrap.ExecuteAndCaptureAsync(ct => httpClient.GetAsync("https://erp-host.example:44300/zselfmetric/selfmetric?sap-client=400&ID=" + barcode, ct), CancellationToken.None);

                    if (policyResult == null || policyResult.Result == null)
                    {
                        LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.GATEWAY_ERROR, Message = "Response: Api bağlantıları kurulamadı" });
                        return false;
                    }

                    var content = await policyResult.Result.Content.ReadAsStringAsync();
                    Response response = JsonConvert.DeserializeObject<Response>(content);

                    if (response != null)
                    {
                        if (response.IsSuccess)
                        {
                            // Uses the same Response model and the same two-flag approval rule as
                            // type 1.
                            if (response.Data.Result)
                            {
                                LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.GATEWAY_ACCOUNTING, Message = $"{barcode};{MenuManager.Instance.SelectedMenu.Id.ToString()}" });

                                if (MenuManager.Instance.SelectedMenu.Type == MenuType.BIOMETRIC)
                                {
                                    LogHelper.Instance.Add(new LogModel()
                                    {
                                        Type = LOG_TYPE.BIOMETRIC_USAGE,
                                        Message = CountryManager.Instance.SelectedCountry.CountryCode
                                    });
                                }
                                return true;
                            }
                            else
                            {
                                LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.GATEWAY_ERROR, Message = "Result.data success degildi. Gecise izin verilmedi, Code:" + barcode });
                                return false;
                            }
                        }
                        else
                        {
                            LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.GATEWAY_ERROR, Message = "Result success degildi. Gecise izin verilmedi, Code:" + barcode });
                            return false;
                        }
                    }
                    else
                    {
                        LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.GATEWAY_ERROR, Message = "Result null döndü ve geçişe izin verilmedi, Code:" + barcode });
                        return false;
                    }
                }
                else if (gateway_type == 3) //flask api
                {
                    // Type 3 has its own try, so its failures are logged as SYSTEM_ERROR here and
                    // never reach the outer catch.
                    try
                    {
                        // Unlike the other branches, no Polly policy is used: one attempt, bounded
                        // only by HttpClient's default timeout. The client is disposed when the
                        // block exits.
                        using (var httpClient = new HttpClient())
                        {
                            // Define the data to send
                            var requestData = new CheckBarcodeRequest { barcode = barcode };

                            // Serialize the data object to JSON
                            var jsonPayload = JsonConvert.SerializeObject(requestData);
                            // The body is a JSON object whose single barcode property carries the
                            // scanned value.
                            var contentPayload = new StringContent(jsonPayload, Encoding.UTF8, "application/json");

                            httpClient.DefaultRequestHeaders.Add("Accept", "application/json");

                            // Send a POST request to the given URL
                            HttpResponseMessage cevap = await httpClient.PostAsync(Const.Paths.FlaskAPIURL, contentPayload);

                            // Check if the request was successful
                            cevap.EnsureSuccessStatusCode();

                            // Only reached for 2xx responses, because EnsureSuccessStatusCode
                            // throws HttpRequestException otherwise and control jumps to the catch
                            // below.
                            string yanitIcerik = await cevap.Content.ReadAsStringAsync();

                            // Parse the JSON string
                            CheckBarcodeResponse response = JsonConvert.DeserializeObject<CheckBarcodeResponse>(yanitIcerik);

                            // A body of the literal JSON null, or an empty body, deserializes to
                            // null and is refused here.
                            if (response == null)
                            {
                                LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.GATEWAY_ERROR, Message = "CheckBarcodeResponse Null döndü, Code:" + barcode });
                                return false;
                            }

                            // The service's own Message is logged with the barcode appended, so
                            // the reason for a refusal comes from the server.
                            if (!response.Success)
                            {
                                LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.GATEWAY_ERROR, Message = response.Message + ", Code:" + barcode });
                                return false;
                            }

                            // Logged before the country code is replaced below, so the
                            // BIOMETRIC_USAGE entry carries the previously selected country, not
                            // the one the service returns.
                            LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.GATEWAY_ACCOUNTING, Message = $"{barcode};{MenuManager.Instance.SelectedMenu.Id.ToString()}" });

                            if (MenuManager.Instance.SelectedMenu.Type == MenuType.BIOMETRIC)
                            {
                                LogHelper.Instance.Add(new LogModel()
                                {
                                    Type = LOG_TYPE.BIOMETRIC_USAGE,
                                    Message = CountryManager.Instance.SelectedCountry.CountryCode
                                });
                            }

                            // Mutates shared state: the selected country now holds the service's
                            // Code, and any later reader of SelectedCountry sees this value.
                            CountryManager.Instance.SelectedCountry.CountryCode = response.Code;
                            // Must run after the country update, because the settings key is built
                            // from the new code. Country "TR" with document code "D1" reads key
                            // "TR_D1" from the DEKUPE section.
                            DocumentManager.Instance.SelectedDocument.DecupeCode = Setting.Instance.GetValue($"{CountryManager.Instance.SelectedCountry.CountryCode}_{DocumentManager.Instance.SelectedDocument.DocumentCode}", "DEKUPE");

                            return true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the exception message is logged, not the type or stack trace, under
                        // SYSTEM_ERROR rather than GATEWAY_ERROR.
                        LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.SYSTEM_ERROR, Message = ex.Message });
                        return false;
                    }
                }
                else if(gateway_type == 4) //3fc10 api
                {
                    // Type 4 posts to a single host with a bearer token and a response model that
                    // has a Status string instead of boolean flags.
                    var httpClient = new HttpClient();
                    var retryPolicy = Policy.Handle<HttpRequestException>().WaitAndRetryAsync(3, retryAttempt => TimeSpan.FromSeconds(2));
                    var timeoutPolicy = Policy.TimeoutAsync(10); //10 seconds
                    var policyWrap = Policy.WrapAsync(retryPolicy, timeoutPolicy);

                    httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", "<BEARER_TOKEN>");
                    // The request body is empty; the barcode travels only in the URL path.
                    var postData = new StringContent("", System.Text.Encoding.UTF8, "application/json");
                    // The same StringContent instance is passed to every retry attempt.
                    var policyResult = await policyWrap.ExecuteAndCaptureAsync(ct => httpClient.PostAsync("http://10.31.40.37:8032/api/photobooths/validate/" + barcode, postData, ct), CancellationToken.None);

                    // Unlike type 1, a timeout here returns false at once, with no second host.
                    if (policyResult.Outcome == OutcomeType.Failure && policyResult.FinalException is Polly.Timeout.TimeoutRejectedException)
                    {
                        LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.GATEWAY_ERROR, Message = "Response: 10.31.40.37:8032 Timeout" });
                        return false;
                    }

                    // Reached when retries for HttpRequestException were exhausted, since a
                    // timeout has already returned above.
                    if (policyResult == null || policyResult.Result == null)
                    {
                        LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.GATEWAY_ERROR, Message = "Response: Api bağlantıları kurulamadı" });
                        return false;
                    }

                    var content = await policyResult.Result.Content.ReadAsStringAsync();
                    NewAPIResponse response = JsonConvert.DeserializeObject<NewAPIResponse>(content);

                    if (response != null)
                    {
                        // The comparison ignores case, so "Success" and "SUCCESS" both approve. A
                        // null Status throws into the outer catch, and any other value is refused.
                        if (response.Status.ToLower().Equals("success"))
                        {
                            LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.GATEWAY_ACCOUNTING, Message = $"{barcode};{MenuManager.Instance.SelectedMenu.Id.ToString()}" });

                            if (MenuManager.Instance.SelectedMenu.Type == MenuType.BIOMETRIC)
                            {
                                LogHelper.Instance.Add(new LogModel()
                                {
                                    Type = LOG_TYPE.BIOMETRIC_USAGE,
                                    Message = CountryManager.Instance.SelectedCountry.CountryCode
                                });
                            }
                            return true;
                        }
                        else
                        {
                            // The server's Status text is included in the log so a refusal can be
                            // told apart from a transport failure.
                            LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.GATEWAY_ERROR, Message = "Result success (" + response.Status + ") değildi. Geçişe izin verilmedi, Code:" + barcode });
                            return false;
                        }
                    }
                    else
                    {
                        LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.GATEWAY_ERROR, Message = "Result null döndü ve geçişe izin verilmedi, Code:" + barcode });
                        return false;
                    }
                }
                else
                {
                    // Unknown or zero gateway types deny without a log entry, unlike every other
                    // false path except the type 3 failures logged by its own catch.
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Final safety net for the offline check, the settings conversion and the type 1,
                // 2 and 4 branches; the gate stays closed on any unexpected error.
                LogHelper.Instance.Add(new LogModel() { Type = LOG_TYPE.SYSTEM_ERROR, Message = ex.Message });
                return false;
            }
        }
    }
}
