/*
 * Presents a record held in the inherited ExtensibleObjectBase value store as typed properties,
 * each bound to the key of the same name. Every getter reads the store afresh and every setter
 * writes text back, so instances carry no other instance state. Text fields map missing or empty
 * values to null. Int fields parse with Convert.ToInt32 and decimal fields with Convert.ToDecimal,
 * and both fall back to 0 when nothing is stored. Money, date and quantity fields other than the
 * three decimals stay as raw strings and are never checked here.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    /// <summary>
    /// Marks instances for runtime serialization; the paired constructor below restores them.
    /// </summary>
    [Serializable]
    public class TbOAPublicWorkContractInfo : ExtensibleObjectBase
    {
        public TbOAPublicWorkContractInfo()
        {
        }

        /// <summary>
        /// Rebuilds an instance by passing the serialized data to the inherited Deserialize; no
        /// property is set here.
        /// </summary>
        public TbOAPublicWorkContractInfo(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            // A stored 0 and a missing value both read as 0, so reading this property cannot tell
            // an unsaved id from one set to 0.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public int Tb_WorkFlow_FlowSort_InfoId
        {
            // Parses the same way as InfoId: text that is not a whole number in Int32 range
            // throws, for example "3000000000" raises OverflowException.
            get { if (GetValue("Tb_WorkFlow_FlowSort_InfoId") != null && GetValue("Tb_WorkFlow_FlowSort_InfoId") != "") return Convert.ToInt32(GetValue("Tb_WorkFlow_FlowSort_InfoId")); else return 0; }
            set { SetValue("Tb_WorkFlow_FlowSort_InfoId", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            // Assigning "" stores the empty text, but the getter reports it as null, so null and
            // "" are interchangeable for callers.
            set { SetValue("UserCode", value); }
        }

        public string ContractCode
        {
            get { if (GetValue("ContractCode") != null && GetValue("ContractCode") != "") return GetValue("ContractCode"); else return null; }
            set { SetValue("ContractCode", value); }
        }

        public string ContractName
        {
            get { if (GetValue("ContractName") != null && GetValue("ContractName") != "") return GetValue("ContractName"); else return null; }
            set { SetValue("ContractName", value); }
        }

        public string CompanyName
        {
            get { if (GetValue("CompanyName") != null && GetValue("CompanyName") != "") return GetValue("CompanyName"); else return null; }
            set { SetValue("CompanyName", value); }
        }

        public string ContractMoney
        {
            // ContractMoney is kept as free text, unlike the decimal fields below, so no number
            // format is enforced and any sum needs parsing by the caller.
            get { if (GetValue("ContractMoney") != null && GetValue("ContractMoney") != "") return GetValue("ContractMoney"); else return null; }
            set { SetValue("ContractMoney", value); }
        }

        public string Writer
        {
            get { if (GetValue("Writer") != null && GetValue("Writer") != "") return GetValue("Writer"); else return null; }
            set { SetValue("Writer", value); }
        }

        public string WriteDate
        {
            // Dates in this class are plain strings; their format is whatever the writer supplied,
            // and no parsing or ordering checks happen here.
            get { if (GetValue("WriteDate") != null && GetValue("WriteDate") != "") return GetValue("WriteDate"); else return null; }
            set { SetValue("WriteDate", value); }
        }

        public string OverDate
        {
            get { if (GetValue("OverDate") != null && GetValue("OverDate") != "") return GetValue("OverDate"); else return null; }
            set { SetValue("OverDate", value); }
        }

        public string ContractDate
        {
            get { if (GetValue("ContractDate") != null && GetValue("ContractDate") != "") return GetValue("ContractDate"); else return null; }
            set { SetValue("ContractDate", value); }
        }

        public string InfoContent
        {
            get { if (GetValue("InfoContent") != null && GetValue("InfoContent") != "") return GetValue("InfoContent"); else return null; }
            set { SetValue("InfoContent", value); }
        }

        public string DocumentUrl
        {
            get { if (GetValue("DocumentUrl") != null && GetValue("DocumentUrl") != "") return GetValue("DocumentUrl"); else return null; }
            set { SetValue("DocumentUrl", value); }
        }

        public string LastMoney
        {
            get { if (GetValue("LastMoney") != null && GetValue("LastMoney") != "") return GetValue("LastMoney"); else return null; }
            set { SetValue("LastMoney", value); }
        }

        public string LastDate
        {
            get { if (GetValue("LastDate") != null && GetValue("LastDate") != "") return GetValue("LastDate"); else return null; }
            set { SetValue("LastDate", value); }
        }

        public string ContractLimit
        {
            get { if (GetValue("ContractLimit") != null && GetValue("ContractLimit") != "") return GetValue("ContractLimit"); else return null; }
            set { SetValue("ContractLimit", value); }
        }

        public string WorkDepart
        {
            get { if (GetValue("WorkDepart") != null && GetValue("WorkDepart") != "") return GetValue("WorkDepart"); else return null; }
            set { SetValue("WorkDepart", value); }
        }

        public string ContStartDate
        {
            get { if (GetValue("ContStartDate") != null && GetValue("ContStartDate") != "") return GetValue("ContStartDate"); else return null; }
            set { SetValue("ContStartDate", value); }
        }

        public string ContEndDate
        {
            get { if (GetValue("ContEndDate") != null && GetValue("ContEndDate") != "") return GetValue("ContEndDate"); else return null; }
            set { SetValue("ContEndDate", value); }
        }

        public string Margin
        {
            get { if (GetValue("Margin") != null && GetValue("Margin") != "") return GetValue("Margin"); else return null; }
            set { SetValue("Margin", value); }
        }

        public string NewPayType
        {
            get { if (GetValue("NewPayType") != null && GetValue("NewPayType") != "") return GetValue("NewPayType"); else return null; }
            set { SetValue("NewPayType", value); }
        }

        public decimal BuildingArea
        {
            // Convert.ToDecimal parses with the current culture, and the setter writes with
            // decimal.ToString, which is also culture-bound. So 12.5 is stored as "12.5" under a
            // culture with a dot separator and as "12,5" under one with a comma. Writing and
            // reading must use the same conventions for the value to round-trip.
            get { if (GetValue("BuildingArea") != null && GetValue("BuildingArea") != "") return Convert.ToDecimal(GetValue("BuildingArea")); else return 0; }
            set { SetValue("BuildingArea", value.ToString()); }
        }

        public decimal UnitPrice
        {
            // UnitPrice follows BuildingArea: decimal text parsed with the current culture, and 0
            // when absent.
            get { if (GetValue("UnitPrice") != null && GetValue("UnitPrice") != "") return Convert.ToDecimal(GetValue("UnitPrice")); else return 0; }
            set { SetValue("UnitPrice", value.ToString()); }
        }

        public decimal Electricity
        {
            get { if (GetValue("Electricity") != null && GetValue("Electricity") != "") return Convert.ToDecimal(GetValue("Electricity")); else return 0; }
            set { SetValue("Electricity", value.ToString()); }
        }

        public string ProcessDescription
        {
            get { if (GetValue("ProcessDescription") != null && GetValue("ProcessDescription") != "") return GetValue("ProcessDescription"); else return null; }
            set { SetValue("ProcessDescription", value); }
        }

        public string StampQuantity
        {
            // StampQuantity is text even though it holds a quantity; it is returned as stored.
            get { if (GetValue("StampQuantity") != null && GetValue("StampQuantity") != "") return GetValue("StampQuantity"); else return null; }
            set { SetValue("StampQuantity", value); }
        }

        public string SQLEx
        {
            // Stored and returned as text like the other string fields; this class does not
            // interpret it.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
