/*
 * Holds its values as strings in the base class's key-value store under the property names. It
 * uses the same keys and types as TbHSPRCostStanSetting except PayType, which it lacks, so a value
 * under a shared key has the same type on both classes. Numeric getters return 0 for null or empty
 * text, and string getters return null. Each property is independent, and none is parsed beyond
 * its own Convert call.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRCostStanSettingHis : ExtensibleObjectBase
    {
        public TbHSPRCostStanSettingHis()
        {
        }

        /// <summary>
        /// Used by ISerializable deserialization. The base Deserialize restores the stored strings
        /// from info, and no property is recomputed afterwards.
        /// </summary>
        public TbHSPRCostStanSettingHis(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long CommID
        {
            // IDs are parsed with Convert.ToInt64. "" gives 0, "1001" gives 1001, and text above
            // the Int64 range throws OverflowException on read.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public long StanID
        {
            get { if (GetValue("StanID") != null && GetValue("StanID") != "") return Convert.ToInt64(GetValue("StanID")); else return 0; }
            set { SetValue("StanID", value.ToString()); }
        }

        public int IsInherit
        {
            // Any int is accepted and stored as its text. Setting -1 stores "-1", which reads back
            // as -1, because nothing here restricts the flag to 0 or 1.
            get { if (GetValue("IsInherit") != null && GetValue("IsInherit") != "") return Convert.ToInt32(GetValue("IsInherit")); else return 0; }
            set { SetValue("IsInherit", value.ToString()); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public long HandID
        {
            get { if (GetValue("HandID") != null && GetValue("HandID") != "") return Convert.ToInt64(GetValue("HandID")); else return 0; }
            set { SetValue("HandID", value.ToString()); }
        }

        public string MeterSign
        {
            get { if (GetValue("MeterSign") != null && GetValue("MeterSign") != "") return GetValue("MeterSign"); else return null; }
            set { SetValue("MeterSign", value); }
        }

        public string FeesEndDate
        {
            // Date text is returned exactly as stored, so its format depends entirely on whatever
            // value the caller set.
            get { if (GetValue("FeesEndDate") != null && GetValue("FeesEndDate") != "") return GetValue("FeesEndDate"); else return null; }
            set { SetValue("FeesEndDate", value); }
        }

        public string SetBeginDate
        {
            get { if (GetValue("SetBeginDate") != null && GetValue("SetBeginDate") != "") return GetValue("SetBeginDate"); else return null; }
            set { SetValue("SetBeginDate", value); }
        }

        public string SetEndDate
        {
            get { if (GetValue("SetEndDate") != null && GetValue("SetEndDate") != "") return GetValue("SetEndDate"); else return null; }
            set { SetValue("SetEndDate", value); }
        }

        public decimal CalcArea
        {
            // Uses current-culture formatting on write and parsing on read. Text that
            // Convert.ToDecimal cannot parse throws FormatException when CalcArea is read, not
            // when it is set.
            get { if (GetValue("CalcArea") != null && GetValue("CalcArea") != "") return Convert.ToDecimal(GetValue("CalcArea")); else return 0; }
            set { SetValue("CalcArea", value.ToString()); }
        }

        public int ChargeCycle
        {
            get { if (GetValue("ChargeCycle") != null && GetValue("ChargeCycle") != "") return Convert.ToInt32(GetValue("ChargeCycle")); else return 0; }
            set { SetValue("ChargeCycle", value.ToString()); }
        }

        public string CalcBeginDate
        {
            get { if (GetValue("CalcBeginDate") != null && GetValue("CalcBeginDate") != "") return GetValue("CalcBeginDate"); else return null; }
            set { SetValue("CalcBeginDate", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            // Unlike the numeric setters, this one passes value unchanged, with no ToString call.
            // Reading back gives null for both a stored null and a stored "".
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
