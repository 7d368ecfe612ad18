// Stand-in (see StandIn.cs): exchange logins, sessions and password changes for BSE, NSE and OFS.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Stubs.OutsideSystems
{
    public static partial class StandIn
    {
        /// <summary>Session token to exchange (BSE, NSE or OFS).</summary>
        private static readonly Dictionary<string, string> Sessions = new Dictionary<string, string>();

        private static JObject Credential(string exchange, string member, string loginId)
        {
            return Data["credentials"].OfType<JObject>().FirstOrDefault(c =>
                (string)c["exchange"] == exchange && (string)c["member"] == member && (string)c["loginId"] == loginId);
        }

        private static string Open(string exchange)
        {
            string token = Guid.NewGuid().ToString("N");
            Sessions[token] = exchange;
            return token;
        }

        /// <summary>Whether the call carries a live session token of that exchange.</summary>
        public static bool Authorized(Call call, string exchange)
        {
            string owner;
            if (call.Token != null && Sessions.TryGetValue(call.Token, out owner) && owner == exchange)
            {
                return true;
            }
            call.Status = 401;
            return false;
        }

        [Route("POST", "bse/login")]
        private static object BseLogin(Call call)
        {
            JToken b = call.Body;
            JObject credential = Credential("BSE", (string)b["membercode"], (string)b["loginid"]);
            if (credential == null || (string)credential["password"] != (string)b["password"])
            {
                return new { errorcode = "1", message = "Invalid member code, login id or password" };
            }
            return new { membercode = (string)b["membercode"], loginid = (string)b["loginid"], branchcode = (string)credential["branch"], token = Open("BSE"), errorcode = "0", message = "Login successful" };
        }

        [Route("POST", "nse/login")]
        private static object NseLogin(Call call)
        {
            JToken b = call.Body;
            JObject credential = Credential("NSE", (string)b["member"], (string)b["loginId"]);
            if (credential == null || (string)credential["password"] != (string)b["password"])
            {
                call.Status = 401;
                return new { member = (string)b["member"], loginId = (string)b["loginId"], currentTime = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"), status = "failed" };
            }
            return new { member = (string)b["member"], loginId = (string)b["loginId"], currentTime = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"), token = Open("NSE"), status = "success" };
        }

        [Route("POST", "ofs/login")]
        private static object OfsLogin(Call call)
        {
            JToken b = call.Body;
            JObject credential = Credential("OFS", (string)b["memberId"], (string)b["username"]);
            if (credential == null || (string)credential["password"] != (string)b["password"])
            {
                call.Status = 401;
                return new { messages = new[] { "Invalid credentials" } };
            }
            DateTime now = DateTime.Now;
            return new { accessToken = Open("OFS"), issuedAt = now.ToString("s"), expiresAt = now.AddHours(8).ToString("s"), messages = new string[0] };
        }

        /// <summary>Answers why the change is refused, or null after storing the new password.</summary>
        private static string ChangeCredentialPassword(JObject credential, string oldPassword, string newPassword)
        {
            if (credential == null || (string)credential["password"] != oldPassword || newPassword == null || newPassword.Length < 8
                || newPassword == oldPassword || !newPassword.Any(char.IsDigit))
            {
                return "Wrong password, or new one not new with 8 characters and a digit";
            }
            credential["password"] = newPassword;
            return null;
        }

        [Route("POST", "bse/changepassword")]
        private static object BseChangePassword(Call call)
        {
            JToken b = call.Body;
            string refusal = ChangeCredentialPassword(Credential("BSE", (string)b["membercode"], (string)b["loginid"]), (string)b["oldpassword"], (string)b["newpassword"]);
            return new { errorcode = refusal == null ? "0" : "1", message = refusal ?? "Password changed" };
        }

        [Route("POST", "nse/changepassword")]
        private static object NseChangePassword(Call call)
        {
            JToken b = call.Body;
            string refusal = ChangeCredentialPassword(Credential("NSE", (string)b["member"], (string)b["loginId"]), (string)b["password"], (string)b["newPassword"]);
            call.Status = refusal == null ? 200 : 400;
            return new { member = (string)b["member"], loginId = (string)b["loginId"], status = refusal == null ? "success" : "failed", reason = refusal };
        }
    }
}
