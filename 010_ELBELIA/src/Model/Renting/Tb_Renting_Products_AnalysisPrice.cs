// ELBELIA Model class: a row of Tb_Renting_Products_AnalysisPrice
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Renting
{
    /// <summary>Row of table Tb_Renting_Products_AnalysisPrice.</summary>
    [Serializable]
    public class Tb_Renting_Products_AnalysisPrice
    {
        public DateTime AddTime { get; set; }
        public string AddUserId { get; set; }
        public int CommID { get; set; }
        public string ID { get; set; }
        public int IsDelete { get; set; }
        public string UserCode { get; set; }
        public const string _keyName = "ID";
        public const string _tableName = "Tb_Renting_Products_AnalysisPrice";
    }
}
