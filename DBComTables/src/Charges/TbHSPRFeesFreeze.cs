/*
 * Gives typed access to text values held by ExtensibleObjectBase. FreezeID, FeesID, CommID and
 * IsDelete are parsed as numbers. The freeze and unfreeze user codes, reasons and dates stay as
 * text, and null or empty text reads as 0 or null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    /// <summary>
    /// The freeze and unfreeze values are independent keys. Nothing in the class requires UnFrzDate
    /// to follow FrzDate, or both sides to be filled together.
    /// </summary>
    [Serializable]
    public class TbHSPRFeesFreeze : ExtensibleObjectBase
    {
        public TbHSPRFeesFreeze()
        {
        }

        /// <summary>
        /// Delegates to the base Deserialize and sets nothing itself.
        /// </summary>
        public TbHSPRFeesFreeze(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// FreezeID and FeesID are parsed with Convert.ToInt64, and CommID with Convert.ToInt32.
        /// Text such as "3000000000" reads fine here but throws OverflowException if stored under
        /// CommID.
        /// </summary>
        public long FreezeID
        {
            get { if (GetValue("FreezeID") != null && GetValue("FreezeID") != "") return Convert.ToInt64(GetValue("FreezeID")); else return 0; }
            set { SetValue("FreezeID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long FeesID
        {
            get { if (GetValue("FeesID") != null && GetValue("FeesID") != "") return Convert.ToInt64(GetValue("FeesID")); else return 0; }
            set { SetValue("FeesID", value.ToString()); }
        }

        public string FrzUserCode
        {
            get { if (GetValue("FrzUserCode") != null && GetValue("FrzUserCode") != "") return GetValue("FrzUserCode"); else return null; }
            set { SetValue("FrzUserCode", value); }
        }

        public string FrzReason
        {
            get { if (GetValue("FrzReason") != null && GetValue("FrzReason") != "") return GetValue("FrzReason"); else return null; }
            set { SetValue("FrzReason", value); }
        }

        /// <summary>
        /// FrzDate and UnFrzDate are stored as given, with no parsing. As with the reason and user
        /// code texts, "" reads back as null.
        /// </summary>
        public string FrzDate
        {
            get { if (GetValue("FrzDate") != null && GetValue("FrzDate") != "") return GetValue("FrzDate"); else return null; }
            set { SetValue("FrzDate", value); }
        }

        public string UnFrzUserCode
        {
            get { if (GetValue("UnFrzUserCode") != null && GetValue("UnFrzUserCode") != "") return GetValue("UnFrzUserCode"); else return null; }
            set { SetValue("UnFrzUserCode", value); }
        }

        public string UnFrzReason
        {
            get { if (GetValue("UnFrzReason") != null && GetValue("UnFrzReason") != "") return GetValue("UnFrzReason"); else return null; }
            set { SetValue("UnFrzReason", value); }
        }

        public string UnFrzDate
        {
            get { if (GetValue("UnFrzDate") != null && GetValue("UnFrzDate") != "") return GetValue("UnFrzDate"); else return null; }
            set { SetValue("UnFrzDate", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
