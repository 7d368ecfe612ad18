/*
 * Shared plumbing for the exchange jobs. CallApi carries every outside HTTP call. ExchangeLogin
 * reads a stored credential, posts it to the exchange's login address and turns the
 * exchange-specific reply into a bearer token for later CallApi calls, or null. LogExchangeError
 * writes every failure to the text log and to the error table, and it never throws, so callers can
 * use it inside their own catch blocks. Base addresses come from appSettings through Setting, and
 * each path is appended to them.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Boss.Service.Model;
using Boss.Service.Model.Entities;
using Newtonsoft.Json;

namespace Boss.Service
{
    /// <summary>
    /// Helpers the operation areas share: request dates, outside HTTP calls, exchange logins and
    /// the exchange error log.
    /// </summary>
    public partial class NSEBossServices
    {
        /// <summary>
        /// Accepts only the exact four-digit-year, two-digit-month, two-digit-day form with the
        /// invariant calendar, so a one-digit month or any time part fails and date is left at its
        /// default.
        /// </summary>
        private static bool TryParseDate(string text, out DateTime date)
        {
            return DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }

        /// <summary>
        /// Answers null when the key is absent from appSettings.
        /// </summary>
        private static string Setting(string name)
        {
            return ConfigurationManager.AppSettings[name];
        }

        /// <summary>
        /// Sends body as JSON (none when null) and answers the reply text, also for an error
        /// status. An unreachable address throws.
        /// </summary>
        private static string CallApi(string method, string url, object body, string token = null)
        {
            // Content type and the 30-second timeout are set for every method, GET included, and a
            // timeout surfaces as a WebException with no response, which the filter below lets
            // through.
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.ContentType = "application/json";
            request.Timeout = 30000;
            if (token != null)
            {
                request.Headers[HttpRequestHeader.Authorization] = "Bearer " + token;
            }
            if (body != null)
            {
                // A string body is sent exactly as given, so callers that have already serialized
                // their request (TenderQueue) are not JSON-encoded a second time; any other object
                // is serialized with Json.NET.
                byte[] bytes = Encoding.UTF8.GetBytes(body as string ?? JsonConvert.SerializeObject(body));
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            // GetResponse throws a WebException for 4xx and 5xx statuses; the filter catches only
            // those that still carry a response, so the caller parses error bodies the same way as
            // successes.
            try
            {
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                using (var reader = new StreamReader(ex.Response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>Records an exchange or outside-system failure in tbl_IPO_Login_Error_Log.</summary>
        private static void LogExchangeError(string type, string link, string message, string functionName)
        {
            try
            {
                // The text log is written first, so the failure leaves a trace even when the
                // database insert below fails.
                Common.WriteLog(type + " " + functionName + ": " + message);
                using (var db = new HRMEntities())
                {
                    db.tbl_IPO_Login_Error_Log.Add(new tbl_IPO_Login_Error_Log
                    {
                        Type = type,
                        Link = link,
                        Message = message,
                        AddedOn = DateTime.Now,
                        FunctionName = functionName
                    });
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
            }
        }

        /// <summary>
        /// Logs in to an exchange (LoginType BSE, NSE or OFS) with its tbl_IPO_Login_Credential
        /// row and answers the session token, or null after logging why not.
        /// </summary>
        private static string ExchangeLogin(string loginType, string functionName)
        {
            // Declared outside the try so the catch can report which address was being called.
            string link = null;
            try
            {
                tbl_IPO_Login_Credential credential;
                // The context is closed before the HTTP call, so no database connection is held
                // while waiting on the exchange.
                using (var db = new HRMEntities())
                {
                    credential = db.tbl_IPO_Login_Credential.FirstOrDefault(c => c.LoginType == loginType);
                }
                if (credential == null)
                {
                    LogExchangeError(loginType, null, "No login credential", functionName);
                    return null;
                }
                string token, error, reply;
                // Each exchange has its own request fields and its own success test: for BSE,
                // errorcode "0"; for NSE, status "success"; any other loginType takes the OFS
                // branch and succeeds when it gets a non-empty accessToken.
                if (loginType == "BSE")
                {
                    link = Setting("BSEApiUrl") + "login";
                    reply = CallApi("POST", link, new { membercode = credential.MemberCode, loginid = credential.LoginId, password = credential.Password });
                    var login = JsonConvert.DeserializeObject<BSELogin>(reply);
                    token = login.errorcode == "0" ? login.token : null;
                    error = login.message;
                }
                else if (loginType == "NSE")
                {
                    link = Setting("NSEApiUrl") + "login";
                    reply = CallApi("POST", link, new { member = credential.MemberCode, loginId = credential.LoginId, password = credential.Password });
                    var login = JsonConvert.DeserializeObject<NSELogin>(reply);
                    token = login.status == "success" ? login.token : null;
                    error = login.status;
                }
                else
                {
                    link = Setting("OFSApiUrl") + "login";
                    reply = CallApi("POST", link, new OFSLoginRequest { memberId = credential.MemberCode, username = credential.LoginId, password = credential.Password });
                    var login = JsonConvert.DeserializeObject<OFSLogin>(reply);
                    token = login.accessToken;
                    // Without a messages list, the whole raw reply becomes the logged reason.
                    error = login.messages == null ? reply : string.Join("; ", login.messages);
                }
                // A reply that deserializes to null, such as an empty body, throws on the member
                // access above and is logged by the catch instead.
                if (string.IsNullOrEmpty(token))
                {
                    LogExchangeError(loginType, link, error ?? reply, functionName);
                    return null;
                }
                return token;
            }
            catch (Exception ex)
            {
                LogExchangeError(loginType, link, ex.Message, functionName);
                return null;
            }
        }
    }
}
