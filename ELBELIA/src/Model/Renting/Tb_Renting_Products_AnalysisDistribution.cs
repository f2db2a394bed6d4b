// ELBELIA Model class: a row of Tb_Renting_Products_AnalysisDistribution
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Renting
{
    /// <summary>Row of table Tb_Renting_Products_AnalysisDistribution.</summary>
    [Serializable]
    public class Tb_Renting_Products_AnalysisDistribution
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        /// <summary>
        /// CommID is a non-nullable int here but a long in Tb_Renting_PotentialCustomers, so
        /// copying from there needs an explicit narrowing cast that can lose values above
        /// int.MaxValue.
        /// </summary>
        public int CommID { get; set; }
        public string ID { get; set; }
        public int IsDelete { get; set; }
        public string UserCode { get; set; }
        public string BusinessFormID { get; set; }
        public string NativePlaceProvince { get; set; }
        public string NativePlaceCity { get; set; }
        public string NativePlaceDistrict { get; set; }
        public string PropertyCategory { get; set; }
        public string PropertyFinelinesID { get; set; }
        public string RenoAttribute { get; set; }
        public string RentAndSellType { get; set; }
        /// <summary>
        /// RentQuote is the only nullable numeric property; CommID and IsDelete read 0 when unset.
        /// </summary>
        public decimal? RentQuote { get; set; }
        /// <summary>
        /// Both constants are compiled into callers, so changing their text requires rebuilding
        /// those callers.
        /// </summary>
        public const string _keyName = "ID";
        public const string _tableName = "Tb_Renting_Products_AnalysisDistribution";
    }
}
