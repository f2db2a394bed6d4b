/*
 * Holds one record as typed properties over the inherited string value store, each keyed by its
 * property name. Three long ids and the int CommID and IsSubmit convert on read and return 0 when
 * the entry is missing or empty. The other fields, including phone, account, IP and both dates,
 * are plain text that returns null when empty. Nothing validates formats or checks that the fields
 * agree with one another.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRNetwork : ExtensibleObjectBase
    {
        public TbHSPRNetwork()
        {
        }

        /// <summary>
        /// The base's Deserialize restores the store; this constructor sets nothing else.
        /// </summary>
        public TbHSPRNetwork(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long NetwID
        {
            get { if (GetValue("NetwID") != null && GetValue("NetwID") != "") return Convert.ToInt64(GetValue("NetwID")); else return 0; }
            set { SetValue("NetwID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long RoomID
        {
            // RoomID and CustID are both longs read with Convert.ToInt64, so ids beyond the int
            // range read back intact.
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public string RoomSign
        {
            // RoomSign is stored as given beside RoomID, and nothing keeps the two in step.
            get { if (GetValue("RoomSign") != null && GetValue("RoomSign") != "") return GetValue("RoomSign"); else return null; }
            set { SetValue("RoomSign", value); }
        }

        public string ApplyDate
        {
            get { if (GetValue("ApplyDate") != null && GetValue("ApplyDate") != "") return GetValue("ApplyDate"); else return null; }
            set { SetValue("ApplyDate", value); }
        }

        public string InfoSource
        {
            get { if (GetValue("InfoSource") != null && GetValue("InfoSource") != "") return GetValue("InfoSource"); else return null; }
            set { SetValue("InfoSource", value); }
        }

        public string MobilePhone
        {
            // MobilePhone is text, so leading zeros and symbols are kept where a numeric field
            // would drop them.
            get { if (GetValue("MobilePhone") != null && GetValue("MobilePhone") != "") return GetValue("MobilePhone"); else return null; }
            set { SetValue("MobilePhone", value); }
        }

        public string RegAccount
        {
            get { if (GetValue("RegAccount") != null && GetValue("RegAccount") != "") return GetValue("RegAccount"); else return null; }
            set { SetValue("RegAccount", value); }
        }

        public string IpAdress
        {
            // The key is the literal "IpAdress", and the value is returned as written with no
            // address parsing.
            get { if (GetValue("IpAdress") != null && GetValue("IpAdress") != "") return GetValue("IpAdress"); else return null; }
            set { SetValue("IpAdress", value); }
        }

        public string NetStartDate
        {
            // NetStartDate and NetEndDate are independent strings, so an end earlier than the
            // start is stored as given.
            get { if (GetValue("NetStartDate") != null && GetValue("NetStartDate") != "") return GetValue("NetStartDate"); else return null; }
            set { SetValue("NetStartDate", value); }
        }

        public string NetEndDate
        {
            get { if (GetValue("NetEndDate") != null && GetValue("NetEndDate") != "") return GetValue("NetEndDate"); else return null; }
            set { SetValue("NetEndDate", value); }
        }

        public int IsSubmit
        {
            // IsSubmit = 1 writes "1"; an unset or empty entry reads as 0, the same as an explicit
            // 0.
            get { if (GetValue("IsSubmit") != null && GetValue("IsSubmit") != "") return Convert.ToInt32(GetValue("IsSubmit")); else return 0; }
            set { SetValue("IsSubmit", value.ToString()); }
        }

        public string Handling
        {
            get { if (GetValue("Handling") != null && GetValue("Handling") != "") return GetValue("Handling"); else return null; }
            set { SetValue("Handling", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }
    }
}
