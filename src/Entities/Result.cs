/*
 * Carries a success flag and error text together with a user's role, codes, contact details, lists
 * of abilities and financial years, and a client details object.
 */
using System.Collections.Generic;

namespace Boss.Service.Model.Entities
{
    public class Result
    {
        public bool success { get; set; }
        public string error { get; set; }
        public string role { get; set; }
        public string username { get; set; }
        public string category { get; set; }
        public string clientcode { get; set; }
        public string client_dp_code { get; set; }
        public string pan_no { get; set; }
        public string dp_id { get; set; }
        public string mobile { get; set; }
        public string email { get; set; }
        /// <summary>
        /// The two lists and user are not initialised and stay null until assigned.
        /// </summary>
        public List<AbilityObject> ability { get; set; }
        public List<FinancialYear> years { get; set; }
        public ClientDetails user { get; set; }
    }
}
