/*
 * Holds one cost item bill setting record made of CommID, SetID, BillTypeID, CostID and UseRepID
 * values plus a change date and user code, all kept as strings in the inherited storage. Numeric
 * getters map missing or empty text to 0 and otherwise parse with Convert; text getters map it to
 * null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRCostItemBillSetting : ExtensibleObjectBase
    {
        public TbHSPRCostItemBillSetting()
        {
        }

        /// <summary>
        /// Rebuilds the record by forwarding the serialization data to the inherited Deserialize.
        /// </summary>
        public TbHSPRCostItemBillSetting(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long SetID
        {
            // A SetID of 0 reads the same as an unset one, since missing and empty values both
            // return 0.
            get { if (GetValue("SetID") != null && GetValue("SetID") != "") return Convert.ToInt64(GetValue("SetID")); else return 0; }
            set { SetValue("SetID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long BillTypeID
        {
            // Parsed as long, so IDs beyond the int range such as 5000000000 read back intact,
            // while CommID above parses as int.
            get { if (GetValue("BillTypeID") != null && GetValue("BillTypeID") != "") return Convert.ToInt64(GetValue("BillTypeID")); else return 0; }
            set { SetValue("BillTypeID", value.ToString()); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        /// <summary>
        /// ChangeDate is plain text, not parsed as a date, so its format is whatever the caller
        /// stored.
        /// </summary>
        public string ChangeDate
        {
            get { if (GetValue("ChangeDate") != null && GetValue("ChangeDate") != "") return GetValue("ChangeDate"); else return null; }
            set { SetValue("ChangeDate", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public long UseRepID
        {
            get { if (GetValue("UseRepID") != null && GetValue("UseRepID") != "") return Convert.ToInt64(GetValue("UseRepID")); else return 0; }
            set { SetValue("UseRepID", value.ToString()); }
        }
    }
}
