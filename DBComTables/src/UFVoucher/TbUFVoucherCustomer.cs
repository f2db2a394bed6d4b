/*
 * Gives typed access to one record's keyed values, with every property a thin pass-through to the
 * inherited GetValue and SetValue under the property's own name. IID, CustID and RoomID are long,
 * and CommID is int. These are stored as their ToString() text, parsed with Convert on every read,
 * and reported as 0 when missing or empty. CustCode, CustName, CustShortName, RoomSign, OrganCode
 * and SQLEx stay text and read as null in that case.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.UFVoucher
{
    [Serializable]
    public class TbUFVoucherCustomer : ExtensibleObjectBase
    {
        public TbUFVoucherCustomer()
        {
        }

        /// <summary>
        /// Passes the serialized data to the inherited Deserialize, which restores the keyed
        /// values.
        /// </summary>
        public TbUFVoucherCustomer(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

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

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public long CustID
        {
            // Convert.ToInt64 accepts a sign, so a stored "-5" parses to -5. Text with a decimal
            // point, such as "5.0", throws FormatException.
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
            get { if (GetValue("CustCode") != null && GetValue("CustCode") != "") return GetValue("CustCode"); else return null; }
            set { SetValue("CustCode", value); }
        }

        public string CustName
        {
            get { if (GetValue("CustName") != null && GetValue("CustName") != "") return GetValue("CustName"); else return null; }
            set { SetValue("CustName", value); }
        }

        public string CustShortName
        {
            get { if (GetValue("CustShortName") != null && GetValue("CustShortName") != "") return GetValue("CustShortName"); else return null; }
            set { SetValue("CustShortName", value); }
        }

        /// <summary>
        /// Returned exactly as stored, keeping any spacing or case in the text; only an empty
        /// string becomes null.
        /// </summary>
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
