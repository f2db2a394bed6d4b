/*
 * Exposes seven ExtensibleObjectBase entries as typed properties. Five Int64 properties and one
 * Int32 property parse the stored text and return 0 when it is null or empty, and SQLEx returns
 * null in that case. Setters convert numbers with ToString before SetValue.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRCustIntercomUser : ExtensibleObjectBase
    {
        public TbHSPRCustIntercomUser()
        {
        }

        public TbHSPRCustIntercomUser(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IntercomUserID
        {
            // A read costs up to three GetValue calls on the same key: two for the null and empty
            // checks and one for the parse.
            get { if (GetValue("IntercomUserID") != null && GetValue("IntercomUserID") != "") return Convert.ToInt64(GetValue("IntercomUserID")); else return 0; }
            set { SetValue("IntercomUserID", value.ToString()); }
        }

        public long IntercomID
        {
            get { if (GetValue("IntercomID") != null && GetValue("IntercomID") != "") return Convert.ToInt64(GetValue("IntercomID")); else return 0; }
            set { SetValue("IntercomID", value.ToString()); }
        }

        public long CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long CustID
        {
            // CustID and RoomID are plain Int64 values as stored, and this class does not look
            // them up anywhere.
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public int IsDelete
        {
            // " 1 " parses to 1 because Convert.ToInt32 allows surrounding whitespace, but "1,0"
            // throws FormatException.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
