// Stand-in (see StandIn.cs): Accord's data API: IPO company list, listed and forthcoming IPOs, company search and news.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Stubs.OutsideSystems
{
    public static partial class StandIn
    {
        [Route("GET", "accord/ipocompanylist")]
        private static object AccordCompanyList(Call call)
        {
            return new { Status = true, RecordSet = Data["accordCompanies"].Select(c => new { fincode = c["FINCODE"], compname = c["compname"], symbol = c["SYMBOL"] }) };
        }

        [Route("GET", "accord/listedipos")]
        private static object AccordListedIpos(Call call)
        {
            return AccordIpos(days => (int)days["CLOSEDATE"] < 0);
        }

        [Route("GET", "accord/forthcomingipos")]
        private static object AccordForthcomingIpos(Call call)
        {
            return AccordIpos(days => (int)days["OPENDATE"] > 0);
        }

        private static object AccordIpos(Func<JToken, bool> filter)
        {
            return new
            {
                Table = Data["accordIpos"].Where(i => filter(i["days"])).Select(i =>
                {
                    var ipo = (JObject)i.DeepClone();
                    ipo.Remove("days");
                    foreach (JProperty day in i["days"])
                    {
                        ipo[day.Name] = ListingDay(day.Value);
                    }
                    return ipo;
                })
            };
        }

        [Route("GET", "accord/search")]
        private static object AccordSearch(Call call)
        {
            string text = call.Query["text"];
            if (string.IsNullOrWhiteSpace(text))
            {
                call.Status = 400;
                return new { message = "No text" };
            }
            return new { Table = Data["accordCompanies"].Where(c => ((string)c["compname"]).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0) };
        }

        [Route("GET", "accord/news")]
        private static object AccordNews(Call call)
        {
            JToken company = Data["accordCompanies"].FirstOrDefault(c => (string)c["FINCODE"] == call.Query["fincode"]);
            if (company == null)
            {
                call.Status = 404;
                return new { message = "Unknown fincode" };
            }
            return new
            {
                Table = Data["accordNews"].Where(n => n["FINCODE"].Equals(company["FINCODE"])).Select(n =>
                {
                    var news = (JObject)n.DeepClone();
                    news.Remove("days");
                    news["Newsdate"] = ListingDay(n["days"]);
                    news["Compname"] = company["compname"];
                    return news;
                })
            };
        }
    }
}
