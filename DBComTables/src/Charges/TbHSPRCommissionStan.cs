/*
 * Gives typed access to one row's values, which are kept as strings in the ExtensibleObjectBase
 * store. Each getter fetches the text for its key and returns 0 or null when that text is null or
 * empty; otherwise it parses the text with Convert. Each setter writes the value's ToString text,
 * or the string itself, back under the same key. The deserialization constructor refills the
 * store, and the accessors then read the restored text. No property checks a range or links one
 * field to another.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRCommissionStan : ExtensibleObjectBase
    {
        public TbHSPRCommissionStan()
        {
        }

        /// <summary>
        /// Passes the serialized data to the base Deserialize, and the getters only see values once
        /// that call has refilled the store.
        /// </summary>
        public TbHSPRCommissionStan(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// A read calls GetValue up to three times. A stored "42" returns 42L, null or "" returns
        /// 0, and text such as "abc" makes Convert.ToInt64 throw FormatException.
        /// </summary>
        public long CSID
        {
            get { if (GetValue("CSID") != null && GetValue("CSID") != "") return Convert.ToInt64(GetValue("CSID")); else return 0; }
            set { SetValue("CSID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long CorpStanID
        {
            get { if (GetValue("CorpStanID") != null && GetValue("CorpStanID") != "") return Convert.ToInt64(GetValue("CorpStanID")); else return 0; }
            set { SetValue("CorpStanID", value.ToString()); }
        }

        public long CorpCostID
        {
            get { if (GetValue("CorpCostID") != null && GetValue("CorpCostID") != "") return Convert.ToInt64(GetValue("CorpCostID")); else return 0; }
            set { SetValue("CorpCostID", value.ToString()); }
        }

        public int ExtractWay
        {
            get { if (GetValue("ExtractWay") != null && GetValue("ExtractWay") != "") return Convert.ToInt32(GetValue("ExtractWay")); else return 0; }
            set { SetValue("ExtractWay", value.ToString()); }
        }

        public int ExtractStan
        {
            get { if (GetValue("ExtractStan") != null && GetValue("ExtractStan") != "") return Convert.ToInt32(GetValue("ExtractStan")); else return 0; }
            set { SetValue("ExtractStan", value.ToString()); }
        }

        /// <summary>
        /// ToString and Convert.ToDecimal both use the current culture. So 1.5m stored as "1.5"
        /// reads back as 1.5 only if the culture is the same at write and at read.
        /// </summary>
        public decimal ExtractAmount
        {
            get { if (GetValue("ExtractAmount") != null && GetValue("ExtractAmount") != "") return Convert.ToDecimal(GetValue("ExtractAmount")); else return 0; }
            set { SetValue("ExtractAmount", value.ToString()); }
        }

        /// <summary>
        /// Stored as integer text, not as a bool. Setting 1 stores "1", and empty text reads as 0,
        /// the same as a stored "0".
        /// </summary>
        public int IsModify
        {
            get { if (GetValue("IsModify") != null && GetValue("IsModify") != "") return Convert.ToInt32(GetValue("IsModify")); else return 0; }
            set { SetValue("IsModify", value.ToString()); }
        }

        public string ExtractStanExplain
        {
            get { if (GetValue("ExtractStanExplain") != null && GetValue("ExtractStanExplain") != "") return GetValue("ExtractStanExplain"); else return null; }
            set { SetValue("ExtractStanExplain", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// The date fields are kept and returned as raw text, and nothing here parses or checks a
        /// date format. Setting "" makes the getter return null.
        /// </summary>
        public string ExtractBeginDate
        {
            get { if (GetValue("ExtractBeginDate") != null && GetValue("ExtractBeginDate") != "") return GetValue("ExtractBeginDate"); else return null; }
            set { SetValue("ExtractBeginDate", value); }
        }

        public string ExtractEndDate
        {
            get { if (GetValue("ExtractEndDate") != null && GetValue("ExtractEndDate") != "") return GetValue("ExtractEndDate"); else return null; }
            set { SetValue("ExtractEndDate", value); }
        }

        public string ExtractReason
        {
            get { if (GetValue("ExtractReason") != null && GetValue("ExtractReason") != "") return GetValue("ExtractReason"); else return null; }
            set { SetValue("ExtractReason", value); }
        }

        public string AddTime
        {
            get { if (GetValue("AddTime") != null && GetValue("AddTime") != "") return GetValue("AddTime"); else return null; }
            set { SetValue("AddTime", value); }
        }

        public string UpdateTime
        {
            get { if (GetValue("UpdateTime") != null && GetValue("UpdateTime") != "") return GetValue("UpdateTime"); else return null; }
            set { SetValue("UpdateTime", value); }
        }

        public string AddUser
        {
            get { if (GetValue("AddUser") != null && GetValue("AddUser") != "") return GetValue("AddUser"); else return null; }
            set { SetValue("AddUser", value); }
        }

        public string UpdateUser
        {
            get { if (GetValue("UpdateUser") != null && GetValue("UpdateUser") != "") return GetValue("UpdateUser"); else return null; }
            set { SetValue("UpdateUser", value); }
        }

        /// <summary>
        /// Kept under its own key, separate from CorpCostID, so setting one never changes the
        /// other.
        /// </summary>
        public long OldCorpCostID
        {
            get { if (GetValue("OldCorpCostID") != null && GetValue("OldCorpCostID") != "") return Convert.ToInt64(GetValue("OldCorpCostID")); else return 0; }
            set { SetValue("OldCorpCostID", value.ToString()); }
        }
    }
}
