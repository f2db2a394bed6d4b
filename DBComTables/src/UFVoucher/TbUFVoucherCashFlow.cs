/*
 * Keeps one cash flow row as string entries in the ExtensibleObjectBase store under keys equal to
 * the property names. IID, CommID, CashFlowType and IsDirty are parsed on each read and default to
 * 0 when empty, while CashFlowPID and CashFlowID stay text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.UFVoucher
{
    [Serializable]
    public class TbUFVoucherCashFlow : ExtensibleObjectBase
    {
        public TbUFVoucherCashFlow()
        {
        }

        /// <summary>
        /// Rebuilds state solely through the inherited Deserialize, so no property is defaulted in
        /// this constructor.
        /// </summary>
        public TbUFVoucherCashFlow(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string CashFlowCode
        {
            get { if (GetValue("CashFlowCode") != null && GetValue("CashFlowCode") != "") return GetValue("CashFlowCode"); else return null; }
            set { SetValue("CashFlowCode", value); }
        }

        public string CashFlowName
        {
            get { if (GetValue("CashFlowName") != null && GetValue("CashFlowName") != "") return GetValue("CashFlowName"); else return null; }
            set { SetValue("CashFlowName", value); }
        }

        /// <summary>
        /// CashFlowType holds any Int32; setting 2 stores "2" and reads back 2, and an unset entry
        /// reads 0.
        /// </summary>
        public int CashFlowType
        {
            get { if (GetValue("CashFlowType") != null && GetValue("CashFlowType") != "") return Convert.ToInt32(GetValue("CashFlowType")); else return 0; }
            set { SetValue("CashFlowType", value.ToString()); }
        }

        /// <summary>
        /// CashFlowPID and CashFlowID are text, so no numeric parsing happens and values like
        /// "0101" keep their leading zero.
        /// </summary>
        public string CashFlowPID
        {
            get { if (GetValue("CashFlowPID") != null && GetValue("CashFlowPID") != "") return GetValue("CashFlowPID"); else return null; }
            set { SetValue("CashFlowPID", value); }
        }

        public string CashFlowID
        {
            get { if (GetValue("CashFlowID") != null && GetValue("CashFlowID") != "") return GetValue("CashFlowID"); else return null; }
            set { SetValue("CashFlowID", value); }
        }

        /// <summary>
        /// IsDirty is an int rather than a bool; any integer is stored and returned, with 0 when
        /// the entry is null or empty.
        /// </summary>
        public int IsDirty
        {
            get { if (GetValue("IsDirty") != null && GetValue("IsDirty") != "") return Convert.ToInt32(GetValue("IsDirty")); else return 0; }
            set { SetValue("IsDirty", value.ToString()); }
        }

        public string UpTimes
        {
            get { if (GetValue("UpTimes") != null && GetValue("UpTimes") != "") return GetValue("UpTimes"); else return null; }
            set { SetValue("UpTimes", value); }
        }

        /// <summary>
        /// Empty SQLEx text reads back as null, matching every other text property here.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
