/*
 * Describes one downloadable document row. The generated date appears both as the string
 * GenerateDate and as the nullable DateTime Generate_date, and nothing here keeps the two in step.
 */
using System;

namespace Boss.Service.Model.Entities
{
    public class Downloads
    {
        /// <summary>
        /// recno and ContractNo are nullable decimals rather than integers, so whole-number use
        /// needs a conversion.
        /// </summary>
        public decimal? recno { get; set; }
        public string DocDate { get; set; }
        public string GenerateDate { get; set; }
        public DateTime? Generate_date { get; set; }
        public string Exchange { get; set; }
        public string Client_Id { get; set; }
        public string Client_Name { get; set; }
        public string DocFileName { get; set; }
        public string DocType { get; set; }
        public decimal? ContractNo { get; set; }
        public string Market { get; set; }
        public string Settlement { get; set; }
        public string DOCNAME { get; set; }
        public string SendDate { get; set; }
    }

}
