/*
 * Keeps one record as key/value text in ExtensibleObjectBase, with each property mapped to the key
 * that matches its own name. DoorID, CommID, CustID, RoomID and IsDelete are parsed from text on
 * every read, and they fall back to 0 when the key is missing or empty. All other properties,
 * including those with date-like names, return the stored string as it is, or null when it is
 * missing or empty. The class itself checks no formats and no relations between values.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRCustomerCardDoor : ExtensibleObjectBase
    {
        public TbHSPRCustomerCardDoor()
        {
        }

        /// <summary>
        /// This is the runtime serialization constructor. Restoring the object's data is left
        /// entirely to the base Deserialize.
        /// </summary>
        public TbHSPRCustomerCardDoor(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long DoorID
        {
            // A DoorID stored as "0" and one never set both read as 0. Non-numeric text throws
            // FormatException from Convert.ToInt64.
            get { if (GetValue("DoorID") != null && GetValue("DoorID") != "") return Convert.ToInt64(GetValue("DoorID")); else return 0; }
            set { SetValue("DoorID", value.ToString()); }
        }

        public long CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string DoorUser
        {
            get { if (GetValue("DoorUser") != null && GetValue("DoorUser") != "") return GetValue("DoorUser"); else return null; }
            set { SetValue("DoorUser", value); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public string DoorNum
        {
            get { if (GetValue("DoorNum") != null && GetValue("DoorNum") != "") return GetValue("DoorNum"); else return null; }
            set { SetValue("DoorNum", value); }
        }

        public string rangeType
        {
            get { if (GetValue("rangeType") != null && GetValue("rangeType") != "") return GetValue("rangeType"); else return null; }
            set { SetValue("rangeType", value); }
        }

        public string cardType
        {
            get { if (GetValue("cardType") != null && GetValue("cardType") != "") return GetValue("cardType"); else return null; }
            set { SetValue("cardType", value); }
        }

        /// <summary>
        /// endDatetime, ChangeDate and IssueDate are plain strings that are never parsed, so any
        /// text set here comes back unchanged. An empty string comes back as null.
        /// </summary>
        public string endDatetime
        {
            get { if (GetValue("endDatetime") != null && GetValue("endDatetime") != "") return GetValue("endDatetime"); else return null; }
            set { SetValue("endDatetime", value); }
        }

        public string ChangeDate
        {
            get { if (GetValue("ChangeDate") != null && GetValue("ChangeDate") != "") return GetValue("ChangeDate"); else return null; }
            set { SetValue("ChangeDate", value); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public string IssueDate
        {
            get { if (GetValue("IssueDate") != null && GetValue("IssueDate") != "") return GetValue("IssueDate"); else return null; }
            set { SetValue("IssueDate", value); }
        }

        /// <summary>
        /// IsDelete is read with Convert.ToInt32, and a missing value reads as 0. Values written
        /// through the setter are always valid Int32 text, so only text placed under this key by
        /// other means can fail to parse.
        /// </summary>
        public int IsDelete
        {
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
