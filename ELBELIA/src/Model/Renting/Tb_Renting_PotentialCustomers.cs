// ELBELIA Model class: a row of Tb_Renting_PotentialCustomers
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Renting
{
    /// <summary>Row of table Tb_Renting_PotentialCustomers.</summary>
    [Serializable]
    public class Tb_Renting_PotentialCustomers
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string AssignRemark { get; set; }
        public DateTime? AssignTime { get; set; }
        public string AssignUserCode { get; set; }
        /// <summary>
        /// CommID is a non-nullable long and CustID a non-nullable int, so both read 0 when unset
        /// and 0 cannot be told apart from a real value.
        /// </summary>
        public long CommID { get; set; }
        public int CustID { get; set; }
        public string DistributorLevel_ZJ { get; set; }
        public string FollowUpUserCode { get; set; }
        public string ID { get; set; }
        /// <summary>
        /// IsActive is a string while IsDelete is a non-nullable int that defaults to 0.
        /// </summary>
        public string IsActive { get; set; }
        public int IsDelete { get; set; }
        public string PaperCode { get; set; }
        public string PotentialCustomers_OrganID { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        /// <summary>
        /// _keyName is a compile-time constant holding the text "ID". Renaming the ID property does
        /// not update it, and callers compiled against it keep the old text until rebuilt.
        /// </summary>
        public const string _keyName = "ID";
        /// <summary>
        /// DelTime is a string here, unlike the nullable DateTime AddTime and UpdateTime.
        /// </summary>
        public string DelTime { get; set; }
        public string DelUserId { get; set; }
        public string UnitType { get; set; }
        public string CustName { get; set; }
        public string CustTypeID { get; set; }
        public string PaperNameID { get; set; }
        public string Address { get; set; }
        public string LegalRepr { get; set; }
        public string LegalReprTel { get; set; }
        public string ConnectPeople { get; set; }
        public string ConnectPeopleTel { get; set; }
        public string PostCode { get; set; }
        public string EMail { get; set; }
        public string BusinessBrand { get; set; }
        public string BusinessLevel { get; set; }
        public string TradeStateID { get; set; }
        public string FollowUpStageID { get; set; }
    }
}
