/*
 * Carries one record as string entries in the ExtensibleObjectBase store, one key per property
 * with the same spelling. Reads of TrxID, DataType, Levels, TotalItem and TotalSum parse the
 * stored text and writes format it with ToString, while every text property maps empty to null.
 * Every getter looks the key up again for each test, so a single read costs up to three GetValue
 * calls.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TL
{
    [Serializable]
    public class TbTLInfo : ExtensibleObjectBase
    {
        public TbTLInfo()
        {
        }

        /// <summary>
        /// Rebuilds the object from serialized data by forwarding to the inherited Deserialize, so
        /// no field is defaulted here.
        /// </summary>
        public TbTLInfo(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long TrxID
        {
            // An absent or empty TrxID reads as 0; an entry of "42" returns 42L, while "4.2" makes
            // Convert.ToInt64 throw FormatException.
            get { if (GetValue("TrxID") != null && GetValue("TrxID") != "") return Convert.ToInt64(GetValue("TrxID")); else return 0; }
            set { SetValue("TrxID", value.ToString()); }
        }

        public string TrxCode
        {
            get { if (GetValue("TrxCode") != null && GetValue("TrxCode") != "") return GetValue("TrxCode"); else return null; }
            set { SetValue("TrxCode", value); }
        }

        public string Version
        {
            get { if (GetValue("Version") != null && GetValue("Version") != "") return GetValue("Version"); else return null; }
            set { SetValue("Version", value); }
        }

        public int DataType
        {
            get { if (GetValue("DataType") != null && GetValue("DataType") != "") return Convert.ToInt32(GetValue("DataType")); else return 0; }
            set { SetValue("DataType", value.ToString()); }
        }

        public int Levels
        {
            get { if (GetValue("Levels") != null && GetValue("Levels") != "") return Convert.ToInt32(GetValue("Levels")); else return 0; }
            set { SetValue("Levels", value.ToString()); }
        }

        public string UserName
        {
            get { if (GetValue("UserName") != null && GetValue("UserName") != "") return GetValue("UserName"); else return null; }
            set { SetValue("UserName", value); }
        }

        public string UserPass
        {
            get { if (GetValue("UserPass") != null && GetValue("UserPass") != "") return GetValue("UserPass"); else return null; }
            set { SetValue("UserPass", value); }
        }

        public string ReqSn
        {
            get { if (GetValue("ReqSn") != null && GetValue("ReqSn") != "") return GetValue("ReqSn"); else return null; }
            set { SetValue("ReqSn", value); }
        }

        public string BusinessCode
        {
            get { if (GetValue("BusinessCode") != null && GetValue("BusinessCode") != "") return GetValue("BusinessCode"); else return null; }
            set { SetValue("BusinessCode", value); }
        }

        public string MerchantID
        {
            get { if (GetValue("MerchantID") != null && GetValue("MerchantID") != "") return GetValue("MerchantID"); else return null; }
            set { SetValue("MerchantID", value); }
        }

        /// <summary>
        /// SummitTime is held as plain text with no date parsing or formatting, so readers get back
        /// exactly the string that was set.
        /// </summary>
        public string SummitTime
        {
            get { if (GetValue("SummitTime") != null && GetValue("SummitTime") != "") return GetValue("SummitTime"); else return null; }
            set { SetValue("SummitTime", value); }
        }

        public int TotalItem
        {
            // TotalItem and TotalSum are stored and parsed independently, and nothing in this
            // class keeps them consistent with each other.
            get { if (GetValue("TotalItem") != null && GetValue("TotalItem") != "") return Convert.ToInt32(GetValue("TotalItem")); else return 0; }
            set { SetValue("TotalItem", value.ToString()); }
        }

        public decimal TotalSum
        {
            // Parsing and the setter's ToString both use the current culture, so 1234.50m written
            // and read under one culture returns 1234.50m with its trailing zero. Text written
            // under a culture with a different decimal separator is parsed differently or throws.
            get { if (GetValue("TotalSum") != null && GetValue("TotalSum") != "") return Convert.ToDecimal(GetValue("TotalSum")); else return 0; }
            set { SetValue("TotalSum", value.ToString()); }
        }

        public string RetCode
        {
            // A RetCode set to "" reads back as null, the same as one never set, so callers cannot
            // distinguish the two.
            get { if (GetValue("RetCode") != null && GetValue("RetCode") != "") return GetValue("RetCode"); else return null; }
            set { SetValue("RetCode", value); }
        }

        public string ErrMsg
        {
            get { if (GetValue("ErrMsg") != null && GetValue("ErrMsg") != "") return GetValue("ErrMsg"); else return null; }
            set { SetValue("ErrMsg", value); }
        }

        public string HashEncrypt
        {
            get { if (GetValue("HashEncrypt") != null && GetValue("HashEncrypt") != "") return GetValue("HashEncrypt"); else return null; }
            set { SetValue("HashEncrypt", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
