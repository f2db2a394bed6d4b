/*
 * Holds one incident-change record: identifiers, a change date, the user code of the change, and
 * SQLEx. Each property reads and writes the string stored under its own name through
 * ExtensibleObjectBase's GetValue and SetValue, converting the two ID fields between text and
 * long.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentAcceptChange : ExtensibleObjectBase
    {
        public TbHSPRIncidentAcceptChange()
        {
        }

        /// <summary>
        /// This is the constructor signature that ISerializable deserialization looks for; it
        /// passes the stream to the inherited Deserialize and reads no fields itself.
        /// </summary>
        public TbHSPRIncidentAcceptChange(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // Missing or empty text reads as 0, so an unset IID and a stored "0" look the same;
            // non-numeric text makes Convert.ToInt64 throw FormatException.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long IncidentID
        {
            get { if (GetValue("IncidentID") != null && GetValue("IncidentID") != "") return Convert.ToInt64(GetValue("IncidentID")); else return 0; }
            set { SetValue("IncidentID", value.ToString()); }
        }

        public string ChangeDate
        {
            get { if (GetValue("ChangeDate") != null && GetValue("ChangeDate") != "") return GetValue("ChangeDate"); else return null; }
            set { SetValue("ChangeDate", value); }
        }

        public string ChangeUserCode
        {
            get { if (GetValue("ChangeUserCode") != null && GetValue("ChangeUserCode") != "") return GetValue("ChangeUserCode"); else return null; }
            set { SetValue("ChangeUserCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
