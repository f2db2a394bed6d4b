/*
 * Wraps one record as typed properties over the key-value store inherited from
 * ExtensibleObjectBase. Each property reads or writes the string stored under a key spelled
 * exactly like the property. Numeric properties parse the stored text on every get and write
 * value.ToString() on set, while text properties pass strings through unchanged. A missing or
 * empty stored value reads back as 0 or null. No property depends on another, and calls can come
 * in any order.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    /// <summary>
    /// [Serializable] lets the runtime formatters accept the type. The class declares no fields, so
    /// all instance state lives in the base class's value store.
    /// </summary>
    [Serializable]
    public class TbHSPRService : ExtensibleObjectBase
    {
        public TbHSPRService()
        {
        }

        /// <summary>
        /// This is the constructor signature .NET formatters invoke for ISerializable types. It
        /// does nothing itself beyond passing info and context to the inherited Deserialize.
        /// </summary>
        public TbHSPRService(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // A stored "42" gives 42, and a missing or "" value gives 0, so 0 cannot tell a stored
            // zero from an absent one. Convert.ToInt32 parses with the current culture and allows
            // surrounding whitespace. Text such as "abc" or "   " throws FormatException, and
            // "3000000000" throws OverflowException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            // Writes the decimal text of the number, e.g. 42 as "42", which the getter parses
            // back. The key string here must match the getter's, or a written value is never read.
            set { SetValue("CommID", value.ToString()); }
        }

        public long ServID
        {
            // Same pattern as CommID but 64-bit, so a stored "3000000000" reads back as 3000000000
            // here, where an int property would throw OverflowException.
            get { if (GetValue("ServID") != null && GetValue("ServID") != "") return Convert.ToInt64(GetValue("ServID")); else return 0; }
            set { SetValue("ServID", value.ToString()); }
        }

        public string SQLEx
        {
            // A stored "" reads as null, so assigning "" and reading it back yields null rather
            // than an empty string.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            // The value is stored as given, null included; nothing is trimmed or length-checked
            // here.
            set { SetValue("SQLEx", value); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        /// <summary>
        /// Same key name and int type as TbHSPRServiceItem.SvImID, so a value passes between the
        /// two without conversion.
        /// </summary>
        public int SvImID
        {
            get { if (GetValue("SvImID") != null && GetValue("SvImID") != "") return Convert.ToInt32(GetValue("SvImID")); else return 0; }
            set { SetValue("SvImID", value.ToString()); }
        }

        public string ServType
        {
            get { if (GetValue("ServType") != null && GetValue("ServType") != "") return GetValue("ServType"); else return null; }
            set { SetValue("ServType", value); }
        }

        public string ServSign
        {
            get { if (GetValue("ServSign") != null && GetValue("ServSign") != "") return GetValue("ServSign"); else return null; }
            set { SetValue("ServSign", value); }
        }

        public string CustName
        {
            get { if (GetValue("CustName") != null && GetValue("CustName") != "") return GetValue("CustName"); else return null; }
            set { SetValue("CustName", value); }
        }

        /// <summary>
        /// Dates in this class are plain strings: nothing is parsed or validated on get or set, so
        /// their format is whatever the caller stored.
        /// </summary>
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
            get { if (GetValue("MobilePhone") != null && GetValue("MobilePhone") != "") return GetValue("MobilePhone"); else return null; }
            set { SetValue("MobilePhone", value); }
        }

        public string ServContent
        {
            get { if (GetValue("ServContent") != null && GetValue("ServContent") != "") return GetValue("ServContent"); else return null; }
            set { SetValue("ServContent", value); }
        }

        public string ServDate
        {
            get { if (GetValue("ServDate") != null && GetValue("ServDate") != "") return GetValue("ServDate"); else return null; }
            set { SetValue("ServDate", value); }
        }

        public string AdmiMan
        {
            get { if (GetValue("AdmiMan") != null && GetValue("AdmiMan") != "") return GetValue("AdmiMan"); else return null; }
            set { SetValue("AdmiMan", value); }
        }

        public string AdmiDate
        {
            get { if (GetValue("AdmiDate") != null && GetValue("AdmiDate") != "") return GetValue("AdmiDate"); else return null; }
            set { SetValue("AdmiDate", value); }
        }

        /// <summary>
        /// No order between ServStartDate and ServEndDate is enforced; each is read and written on
        /// its own.
        /// </summary>
        public string ServStartDate
        {
            get { if (GetValue("ServStartDate") != null && GetValue("ServStartDate") != "") return GetValue("ServStartDate"); else return null; }
            set { SetValue("ServStartDate", value); }
        }

        public string ServEndDate
        {
            get { if (GetValue("ServEndDate") != null && GetValue("ServEndDate") != "") return GetValue("ServEndDate"); else return null; }
            set { SetValue("ServEndDate", value); }
        }

        public string CustComments
        {
            get { if (GetValue("CustComments") != null && GetValue("CustComments") != "") return GetValue("CustComments"); else return null; }
            set { SetValue("CustComments", value); }
        }

        public string SatisState
        {
            get { if (GetValue("SatisState") != null && GetValue("SatisState") != "") return GetValue("SatisState"); else return null; }
            set { SetValue("SatisState", value); }
        }

        /// <summary>
        /// Held as an int, not a bool, so any int round-trips: setting 2 stores "2" and reads back
        /// 2, while an absent value reads as 0.
        /// </summary>
        public int IsSubmit
        {
            get { if (GetValue("IsSubmit") != null && GetValue("IsSubmit") != "") return Convert.ToInt32(GetValue("IsSubmit")); else return 0; }
            set { SetValue("IsSubmit", value.ToString()); }
        }

        /// <summary>
        /// Setting this changes only the stored value under "IsDelete"; the class itself removes
        /// nothing.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public int IsHandling
        {
            get { if (GetValue("IsHandling") != null && GetValue("IsHandling") != "") return Convert.ToInt32(GetValue("IsHandling")); else return 0; }
            set { SetValue("IsHandling", value.ToString()); }
        }
    }
}
