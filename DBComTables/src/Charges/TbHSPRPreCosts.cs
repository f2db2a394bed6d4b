/*
 * Keeps one record's values as strings through ExtensibleObjectBase's GetValue and SetValue, with
 * typed properties that parse on read and call ToString on write. Numbers default to 0 and strings
 * to null when their entry is null or empty, and no property is computed from another.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRPreCosts : ExtensibleObjectBase
    {
        public TbHSPRPreCosts()
        {
        }

        /// <summary>
        /// Restores the values from serialized data through the base Deserialize.
        /// </summary>
        public TbHSPRPreCosts(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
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

        public long PrecID
        {
            // PrecID is a long, so values past the int range such as "5000000000" read back
            // without overflow.
            get { if (GetValue("PrecID") != null && GetValue("PrecID") != "") return Convert.ToInt64(GetValue("PrecID")); else return 0; }
            set { SetValue("PrecID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public decimal PrecAmount
        {
            // PrecAmount round-trips through current-culture text, so 100.25m written under one
            // decimal separator may not parse back under another.
            get { if (GetValue("PrecAmount") != null && GetValue("PrecAmount") != "") return Convert.ToDecimal(GetValue("PrecAmount")); else return 0; }
            set { SetValue("PrecAmount", value.ToString()); }
        }

        public string PrecEncrypt
        {
            // PrecEncrypt is passed through as stored text, and this class does no encoding or
            // decoding of it.
            get { if (GetValue("PrecEncrypt") != null && GetValue("PrecEncrypt") != "") return GetValue("PrecEncrypt"); else return null; }
            set { SetValue("PrecEncrypt", value); }
        }

        public int IsPrec
        {
            // IsPrec is an int, so any stored integer comes back unchanged and a null or empty
            // entry reads 0.
            get { if (GetValue("IsPrec") != null && GetValue("IsPrec") != "") return Convert.ToInt32(GetValue("IsPrec")); else return 0; }
            set { SetValue("IsPrec", value.ToString()); }
        }

        public string PrecMemo
        {
            get { if (GetValue("PrecMemo") != null && GetValue("PrecMemo") != "") return GetValue("PrecMemo"); else return null; }
            set { SetValue("PrecMemo", value); }
        }

        public string BillsSign
        {
            // BillsSign is plain text, and an empty string set here reads back as null.
            get { if (GetValue("BillsSign") != null && GetValue("BillsSign") != "") return GetValue("BillsSign"); else return null; }
            set { SetValue("BillsSign", value); }
        }
    }
}
