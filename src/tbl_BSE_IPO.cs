/*
 * Holds one IPO issue record as a flat set of settable properties with no behaviour. It carries
 * identity and classification strings, open and close moments kept as text, and price, quantity
 * and discount limits as nullable decimals. An error code and message sit beside the issue data.
 * Nothing in the class checks ranges or ties fields together, so keeping them consistent is up to
 * whoever fills the object.
 */
using System;

namespace Boss.Service.Model
{
    public partial class tbl_BSE_IPO
    {
        public int ipoid { get; set; }
        public string symbol { get; set; }
        public string name { get; set; }
        public string isin { get; set; }
        public string category { get; set; }
        public string issuetype { get; set; }
        /// <summary>
        /// Open and close moments are plain strings, so comparing or ordering them needs parsing
        /// first; string comparison orders by characters, not by time.
        /// </summary>
        public string opendatetime { get; set; }
        public string closedatetime { get; set; }
        public Nullable<decimal> floorprice { get; set; }
        public Nullable<decimal> ceilingprice { get; set; }
        public Nullable<decimal> cuttoff { get; set; }
        public Nullable<decimal> tickprice { get; set; }
        /// <summary>
        /// Quantities and lots are decimal? here; null means no value, and reading .Value on null
        /// throws InvalidOperationException.
        /// </summary>
        public Nullable<decimal> minbidqty { get; set; }
        public Nullable<decimal> maxbidqty { get; set; }
        public Nullable<decimal> tradinglot { get; set; }
        public Nullable<decimal> minvalue { get; set; }
        public Nullable<decimal> maxvalue { get; set; }
        public Nullable<decimal> discounttype { get; set; }
        public Nullable<decimal> discountvalue { get; set; }
        public string tplusmodificationfrom { get; set; }
        public string tplusmodificationto { get; set; }
        public Nullable<decimal> errorcode { get; set; }
        public string message { get; set; }
        public string asbanonasba { get; set; }
        public string exchangeopen { get; set; }
        public string FINCODE { get; set; }
        public Nullable<System.DateTime> MandateEnd { get; set; }
        public string ipono { get; set; }
        public string OrderReference { get; set; }
        public string ListingRecievedFrom { get; set; }
    }
}
