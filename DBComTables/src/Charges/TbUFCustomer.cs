/*
 * Gives typed access to customer values held as text by key in the ExtensibleObjectBase store.
 * Getters fetch their own key with GetValue and return 0 for missing or empty numeric text and
 * null for missing or empty strings. Other text is parsed with Convert.ToInt64 or Convert.ToInt32,
 * or returned as is. Setters write the value as text through SetValue, so setting CustID to 100
 * stores "100" and reads back 100. No property depends on another.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbUFCustomer : ExtensibleObjectBase
    {
        public TbUFCustomer()
        {
        }

        /// <summary>
        /// Deserialization constructor: the implicit base parameterless constructor runs, then the
        /// inherited Deserialize restores the values from info and context.
        /// </summary>
        public TbUFCustomer(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // IID, CustID and RoomID parse as Int64, so "9000000000" reads back whole, while
            // non-numeric text throws.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            // CommID is an Int32 parse; text beyond Int32 range throws OverflowException rather
            // than yielding 0.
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

        public string CustCode
        {
            // CustCode stays text, so leading zeros and letters survive a round trip unchanged.
            get { if (GetValue("CustCode") != null && GetValue("CustCode") != "") return GetValue("CustCode"); else return null; }
            set { SetValue("CustCode", value); }
        }

        public string CustName
        {
            get { if (GetValue("CustName") != null && GetValue("CustName") != "") return GetValue("CustName"); else return null; }
            set { SetValue("CustName", value); }
        }

        public string CustAbbName
        {
            get { if (GetValue("CustAbbName") != null && GetValue("CustAbbName") != "") return GetValue("CustAbbName"); else return null; }
            set { SetValue("CustAbbName", value); }
        }

        public string RoomSign
        {
            get { if (GetValue("RoomSign") != null && GetValue("RoomSign") != "") return GetValue("RoomSign"); else return null; }
            set { SetValue("RoomSign", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
