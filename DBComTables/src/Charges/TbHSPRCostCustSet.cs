/*
 * Carries one per-customer setting record whose values are kept as strings in the
 * ExtensibleObjectBase store. Each getter fetches its key's text, returns 0 or null when that text
 * is null or empty, and otherwise converts it. Each setter stores the value's text. CommID,
 * CustID, RoomID and CostID are only held side by side; nothing here checks that they exist or
 * belong together.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRCostCustSet : ExtensibleObjectBase
    {
        public TbHSPRCostCustSet()
        {
        }

        /// <summary>
        /// Refills the store through the base Deserialize, and no field is checked during the
        /// rebuild.
        /// </summary>
        public TbHSPRCostCustSet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// IID, CustID, RoomID and CostID parse as long, while CommID parses as int. So a stored
        /// "3000000000" reads fine in CustID but throws OverflowException in CommID.
        /// </summary>
        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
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

        public int DueDate
        {
            get { if (GetValue("DueDate") != null && GetValue("DueDate") != "") return Convert.ToInt32(GetValue("DueDate")); else return 0; }
            set { SetValue("DueDate", value.ToString()); }
        }

        public int ChargeCycle
        {
            get { if (GetValue("ChargeCycle") != null && GetValue("ChargeCycle") != "") return Convert.ToInt32(GetValue("ChargeCycle")); else return 0; }
            set { SetValue("ChargeCycle", value.ToString()); }
        }

        public int IsBank
        {
            get { if (GetValue("IsBank") != null && GetValue("IsBank") != "") return Convert.ToInt32(GetValue("IsBank")); else return 0; }
            set { SetValue("IsBank", value.ToString()); }
        }

        /// <summary>
        /// Day counts such as DueDate and NoticeDay are ints with no range check, so setting -1
        /// stores "-1" and reads back as -1.
        /// </summary>
        public int NoticeDay
        {
            get { if (GetValue("NoticeDay") != null && GetValue("NoticeDay") != "") return Convert.ToInt32(GetValue("NoticeDay")); else return 0; }
            set { SetValue("NoticeDay", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
