// Stand-in (see StandIn.cs): the bank's UPI virtual address check.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace Stubs.OutsideSystems
{
    public static partial class StandIn
    {
        [Route("POST", "vpa/validate")]
        private static object ValidateVpa(Call call)
        {
            string address = (string)call.Body["virtual_address"];
            if (address == null || !Regex.IsMatch(address, @"^[\w.\-]{2,}@[A-Za-z]{2,}$"))
            {
                call.Status = 400;
                return new { virtual_address = address, status = "INVALID", status_description = "Not a UPI address" };
            }
            JToken vpa = Data["bankVpas"].FirstOrDefault(v => string.Equals((string)v["address"], address, StringComparison.OrdinalIgnoreCase));
            return new { virtual_address = address, customer_name = (string)vpa?["name"], status = vpa == null ? "INVALID" : "VALID", status_description = vpa == null ? "VPA not found" : "VPA is valid" };
        }
    }
}
