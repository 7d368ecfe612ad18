/*
 * Two plain records with no behaviour: one holds a nominee's details including guardian fields,
 * and the other holds an offline payment entry with bank, instrument, amount, date, attachment and
 * status.
 */
using System;

namespace Boss.Service.Model.Entities
{
    public class NomineeDetails
    {
        public string NomineeName { get; set; }
        public string NomineeRelation { get; set; }
        public string Share { get; set; }
        public string Mobile { get; set; }
        public string IDProofPath { get; set; }
        /// <summary>
        /// IsMinor is kept as a string rather than a bool, while DOB is a nullable date that stays
        /// null when unset.
        /// </summary>
        public string IsMinor { get; set; }
        public DateTime? DOB { get; set; }
        public string Relationship { get; set; }
        public string GuardianName { get; set; }
        public string GuardianMobile { get; set; }
        public string GuardianIdProof { get; set; }

    }

    public class OfflineFunds
    {
        public string BankAccountNo { get; set; }
        public string BankName { get; set; }
        public string PaymentMode { get; set; }
        public string ChequeNo { get; set; }
        public string ReferenceNo { get; set; }
        /// <summary>
        /// Nullable, so it defaults to null rather than zero.
        /// </summary>
        public decimal? Amount { get; set; }
        public DateTime? PaymentDate { get; set; }
        public string Attachment { get; set; }
        public string Client_Id { get; set; }
        public string Status { get; set; }
        public string Reason { get; set; }
    }
}
