/*
 * Keeps one record as named string slots in the inherited store, one per property. Getters convert
 * the slot text, returning null for strings or 0 for numbers when the slot is null or "". Setters
 * store numbers as ToString text. The record's own key DeductSetID is a string, while ContID,
 * CustID, RoomID and CostID are numeric.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRLeaseDeductSetting : ExtensibleObjectBase
    {
        public TbHSPRLeaseDeductSetting()
        {
        }

        /// <summary>
        /// ISerializable deserialization calls a constructor with this signature; it hands both
        /// arguments to the inherited Deserialize.
        /// </summary>
        public TbHSPRLeaseDeductSetting(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string DeductSetID
        {
            // As a string key, an unset DeductSetID reads as null rather than 0, and null and ""
            // both read as null.
            get { if (GetValue("DeductSetID") != null && GetValue("DeductSetID") != "") return GetValue("DeductSetID"); else return null; }
            set { SetValue("DeductSetID", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long ContID
        {
            get { if (GetValue("ContID") != null && GetValue("ContID") != "") return Convert.ToInt64(GetValue("ContID")); else return 0; }
            set { SetValue("ContID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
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

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public string BeginDate
        {
            get { if (GetValue("BeginDate") != null && GetValue("BeginDate") != "") return GetValue("BeginDate"); else return null; }
            set { SetValue("BeginDate", value); }
        }

        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        public int DeductType
        {
            // Only whole-number text converts, so "2" reads as 2 and "2.0" throws FormatException.
            get { if (GetValue("DeductType") != null && GetValue("DeductType") != "") return Convert.ToInt32(GetValue("DeductType")); else return 0; }
            set { SetValue("DeductType", value.ToString()); }
        }

        public decimal DeductRate
        {
            // decimal.ToString keeps the scale, so 0.050m is stored as "0.050" and reads back as
            // 0.050. Parsing uses the current culture, the same culture ToString used.
            get { if (GetValue("DeductRate") != null && GetValue("DeductRate") != "") return Convert.ToDecimal(GetValue("DeductRate")); else return 0; }
            set { SetValue("DeductRate", value.ToString()); }
        }

        public decimal PaulEndAmount
        {
            // A stored "1000" reads as 1000m. An empty slot reads as 0, the same as a stored "0".
            get { if (GetValue("PaulEndAmount") != null && GetValue("PaulEndAmount") != "") return Convert.ToDecimal(GetValue("PaulEndAmount")); else return 0; }
            set { SetValue("PaulEndAmount", value.ToString()); }
        }

        public int IsCondition
        {
            // IsCondition is only stored as an int. This class loads no
            // TbHSPRLeaseDeductSettingCondition rows, although those carry a DeductSetID of the
            // same string type.
            get { if (GetValue("IsCondition") != null && GetValue("IsCondition") != "") return Convert.ToInt32(GetValue("IsCondition")); else return 0; }
            set { SetValue("IsCondition", value.ToString()); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }
    }
}
