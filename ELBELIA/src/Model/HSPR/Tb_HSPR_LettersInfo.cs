// ELBELIA Model class: a row of Tb_HSPR_LettersInfo
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_LettersInfo.</summary>
    [Serializable]
    public class Tb_HSPR_LettersInfo
    {
        /// <summary>
        /// A plain int, so CommID reads 0 until it is set, while every other field of this row can
        /// be null.
        /// </summary>
        public int CommID { get; set; }
        public string LettersID { get; set; }
        public DateTime? OperatingTime { get; set; }
        public string Operator { get; set; }
        public string OrganCode { get; set; }
        /// <summary>
        /// Nullable, so a flag that was never set is null and can be told apart from an explicit 0.
        /// </summary>
        public int? IsDelete { get; set; }
        public string LetterCollector { get; set; }
        public string LetterMechanism { get; set; }
        public string LetterNo { get; set; }
        /// <summary>
        /// LetterTime is text, while OperatingTime is a nullable DateTime, so only OperatingTime
        /// comes typed as a date.
        /// </summary>
        public string LetterTime { get; set; }
        public string LetterType { get; set; }
        public string Undertaker { get; set; }
        public string CustID { get; set; }
        public string RoomID { get; set; }
        public string SentPeople { get; set; }
        public string LetterAddress { get; set; }
        public string LetterReason { get; set; }
        /// <summary>
        /// Amounts is stored as a string and not a decimal, so any sum or comparison needs a parse
        /// first, which this class does not do.
        /// </summary>
        public string Amounts { get; set; }
        public string LetterResult { get; set; }
        public string Contents { get; set; }
    }
}
