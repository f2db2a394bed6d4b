// ELBELIA Model class: a row of Tb_Renting_PotentialCustomers_Organ
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Renting
{
    /// <summary>Row of table Tb_Renting_PotentialCustomers_Organ.</summary>
    [Serializable]
    public class Tb_Renting_PotentialCustomers_Organ
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string ID { get; set; }
        public int IsDelete { get; set; }
        public string OrganCode { get; set; }
        public string PaperCode { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public string DelUserId { get; set; }
        /// <summary>
        /// DelTime is a nullable DateTime here, while Tb_Renting_PotentialCustomers and its
        /// follow-up rows hold DelTime as a string.
        /// </summary>
        public DateTime? DelTime { get; set; }
        /// <summary>Column names.</summary>
        public static class _columns
        {
            /// <summary>
            /// Among these column names only PaperCode matches a property of this class. CustName,
            /// CustTypeID, LegalRepr, LegalReprTel, ConnectPeople, ConnectPeopleTel and
            /// DistributorLevel_ZJ are properties of Tb_Renting_PotentialCustomers instead. The
            /// others match no shown property. They are plain string constants, so the compiler
            /// does not check them against any column.
            /// </summary>
            public const string ActualChargePeopleTel_ZJ = "ActualChargePeopleTel_ZJ";
            public const string ActualChargePeople_ZJ = "ActualChargePeople_ZJ";
            public const string BrandAgentLevel_ZJ = "BrandAgentLevel_ZJ";
            public const string BusinessBrand_ZJ = "BusinessBrand_ZJ";
            public const string ConnectPeople = "ConnectPeople";
            public const string ConnectPeopleTel = "ConnectPeopleTel";
            public const string CustName = "CustName";
            public const string CustTypeID = "CustTypeID";
            public const string DistributorLevel_ZJ = "DistributorLevel_ZJ";
            public const string LegalRepr = "LegalRepr";
            public const string LegalReprTel = "LegalReprTel";
            public const string MainBussinessAddress_ZJ = "MainBussinessAddress_ZJ";
            public const string MainCarType_ZJ = "MainCarType_ZJ";
            public const string PaperCode = "PaperCode";
        }
        /// <summary>
        /// _keyName and _tableName are const, so their text is built into calling code when it
        /// compiles; callers must be rebuilt for a change to reach them.
        /// </summary>
        public const string _keyName = "ID";
        public const string _tableName = "Tb_Renting_PotentialCustomers_Organ";
    }
}
