/*
 * Holds a member's login record with its change dates, a validity count, the last error message
 * and raw JSON response, and a login type.
 */
using System;

namespace Boss.Service.Model
{
    public partial class tbl_IPO_Login_Credential
    {
        public int IPOLoginCredentialId { get; set; }
        public string MemberCode { get; set; }
        public string LoginId { get; set; }
        public string Password { get; set; }
        public Nullable<System.DateTime> LastPasswordChanged { get; set; }
        /// <summary>
        /// Validity, LastPasswordChanged and NextPasswordChange are set independently; the class
        /// computes none of them from the others.
        /// </summary>
        public Nullable<int> Validity { get; set; }
        public Nullable<System.DateTime> AddedOn { get; set; }
        public string ErrorMessage { get; set; }
        public string JsonResponse { get; set; }
        public Nullable<System.DateTime> NextPasswordChange { get; set; }
        public string LoginType { get; set; }
    }
}
