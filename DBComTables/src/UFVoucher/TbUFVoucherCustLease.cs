/*
 * Maps a record's keyed values onto typed properties through the inherited GetValue and SetValue,
 * keeping no fields of its own. Every key except OrganCode and SQLEx is numeric. IID, LeaseCustID,
 * RoomID and CustID are long, CommID is int, and ShareArea and ShareAmount are decimal. These are
 * written with ToString() and parsed back with Convert, giving 0 when the key is absent or empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.UFVoucher
{
    [Serializable]
    public class TbUFVoucherCustLease : ExtensibleObjectBase
    {
        public TbUFVoucherCustLease()
        {
        }

        /// <summary>
        /// Serialization constructor; restoring the keyed values is left to the inherited
        /// Deserialize.
        /// </summary>
        public TbUFVoucherCustLease(SerializationInfo info, StreamingContext context)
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

        public long LeaseCustID
        {
            get { if (GetValue("LeaseCustID") != null && GetValue("LeaseCustID") != "") return Convert.ToInt64(GetValue("LeaseCustID")); else return 0; }
            set { SetValue("LeaseCustID", value.ToString()); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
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

        public decimal ShareArea
        {
            // Convert.ToDecimal and decimal.ToString both follow the current culture, so a value
            // written and read under the same culture round-trips. 12.50m is stored as "12.50" and
            // reads back as 12.50 with its scale kept.
            get { if (GetValue("ShareArea") != null && GetValue("ShareArea") != "") return Convert.ToDecimal(GetValue("ShareArea")); else return 0; }
            set { SetValue("ShareArea", value.ToString()); }
        }

        public decimal ShareAmount
        {
            // An empty or missing value reads as 0, so an unset amount and a zero amount look the
            // same to callers.
            get { if (GetValue("ShareAmount") != null && GetValue("ShareAmount") != "") return Convert.ToDecimal(GetValue("ShareAmount")); else return 0; }
            set { SetValue("ShareAmount", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
