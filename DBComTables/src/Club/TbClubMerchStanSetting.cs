/*
 * Wraps a settings record as typed properties whose values live as text in the inherited
 * ExtensibleObjectBase store. Besides the ID and flag fields, it carries CommandText, CommandType
 * and ProcParamters as plain strings, which this class only stores and returns, without parsing or
 * running them. Reads return null or 0 for missing or empty values. Numeric text is parsed with
 * Convert.ToInt64 or Convert.ToInt32, which throw on malformed input.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubMerchStanSetting : ExtensibleObjectBase
    {
        public TbClubMerchStanSetting()
        {
        }

        public TbClubMerchStanSetting(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string CommandText
        {
            get { if (GetValue("CommandText") != null && GetValue("CommandText") != "") return GetValue("CommandText"); else return null; }
            set { SetValue("CommandText", value); }
        }

        /// <summary>
        /// CommandType is a string here, not a System.Data.CommandType value, so no enum conversion
        /// happens on read or write; an empty value reads as null.
        /// </summary>
        public string CommandType
        {
            get { if (GetValue("CommandType") != null && GetValue("CommandType") != "") return GetValue("CommandType"); else return null; }
            set { SetValue("CommandType", value); }
        }

        /// <summary>
        /// ProcParamters is kept as one string; this class does not split or validate it, and ""
        /// reads back as null.
        /// </summary>
        public string ProcParamters
        {
            get { if (GetValue("ProcParamters") != null && GetValue("ProcParamters") != "") return GetValue("ProcParamters"); else return null; }
            set { SetValue("ProcParamters", value); }
        }

        /// <summary>
        /// CommID is Int64 in this class, wider than the Int32 CommID in the materials type, member
        /// and merchandise records.
        /// </summary>
        public long CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long MerchID
        {
            get { if (GetValue("MerchID") != null && GetValue("MerchID") != "") return Convert.ToInt64(GetValue("MerchID")); else return 0; }
            set { SetValue("MerchID", value.ToString()); }
        }

        public long StanID
        {
            get { if (GetValue("StanID") != null && GetValue("StanID") != "") return Convert.ToInt64(GetValue("StanID")); else return 0; }
            set { SetValue("StanID", value.ToString()); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        /// <summary>
        /// ChangeDate is not updated by any other setter here; it changes only when assigned
        /// directly.
        /// </summary>
        public string ChangeDate
        {
            get { if (GetValue("ChangeDate") != null && GetValue("ChangeDate") != "") return GetValue("ChangeDate"); else return null; }
            set { SetValue("ChangeDate", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
